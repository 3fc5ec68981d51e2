using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ExitGames.UtilityScripts
{
    /// <summary>
    /// This component can be attached to a Button (needs the OnPointerUp/-Down events) to stop scrolling of ScrollRect it is childed to.
    /// </summary>
    public class ButtonInsideScrollList : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private ScrollRect scrollRect;

        void Start()
        {
            // Uses the nearest ScrollRect among the parents. If there is none, both pointer
            // handlers do nothing.
            this.scrollRect = GetComponentInParent<ScrollRect>();
        }

        void IPointerDownHandler.OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (this.scrollRect != null)
            {
                // Stops momentum and disables the list, so dragging across the button presses it
                // without also scrolling the list.
                this.scrollRect.StopMovement();
                this.scrollRect.enabled = false;
            }
        }

        void IPointerUpHandler.OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (this.scrollRect != null && this.scrollRect.enabled == false)
            {
                // Re-enables the list on release.
                this.scrollRect.enabled = true;
            }
        }
    }
}
