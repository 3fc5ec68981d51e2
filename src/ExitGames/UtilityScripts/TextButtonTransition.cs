/*
 * Swaps the color of the Text on this GameObject as the pointer moves over it: HoverColor on
 * enter, NormalColor on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ExitGames.UtilityScripts
{
    [RequireComponent(typeof(Text))]
    public class TextButtonTransition : MonoBehaviour, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
    {
        private Text _text;

        public Color NormalColor = Color.white;

        public Color HoverColor = Color.black;

        public void Awake()
        {
            // RequireComponent keeps a Text on this object, so _text is found here before any
            // pointer event.
            _text = GetComponent<Text>();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _text.color = HoverColor;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _text.color = NormalColor;
        }
    }
}
