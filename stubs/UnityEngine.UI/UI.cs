// Stand-in for Unity's uGUI (UnityEngine.UI) and UnityEngine.Events: the widgets hold their
// values (texts, interactable, alpha) and a Button's onClick runs its listeners when pressed.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg) { foreach (var l in listeners.ToArray()) l(arg); }
    }
}

namespace UnityEngine
{
    /// <summary>Holds a graphic's alpha, and runs a cross-fade over time.</summary>
    public class CanvasRenderer : Component
    {
        float from = 1f, to = 1f, start, duration;
        bool realtime;

        static float now(bool real) { return real ? Time.realtimeSinceStartup : Time.time; }

        public void SetAlpha(float a) { from = to = a; duration = 0f; }

        public float GetAlpha()
        {
            if (duration <= 0f) return to;
            return Mathf.Lerp(from, to, (now(realtime) - start) / duration);
        }

        /// <summary>
        /// Only the alpha is kept. Unity's CanvasRenderer stores the whole color.
        /// </summary>
        public void SetColor(Color c) { SetAlpha(c.a); }

        internal void fade(float target, float seconds, bool ignoreTimeScale)
        {
            from = GetAlpha();
            to = target;
            realtime = ignoreTimeScale;
            start = now(realtime);
            duration = seconds;
        }
    }

    public class Sprite : Object { public Texture2D texture; public Rect rect; }

    public class CanvasGroup : Behaviour { public float alpha = 1f; public bool interactable = true; public bool blocksRaycasts = true; }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }


        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.fade(alpha, duration, ignoreTimeScale); }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
        public FontStyle fontStyle;
        public TextAnchor alignment;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Type type;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        /// <summary>
        /// Does nothing here. Unity makes this the EventSystem's selected object.
        /// </summary>
        public void Select() { }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>What a tap on the button does.</summary>
        public void Press() { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        /// <summary>
        /// Private, and nothing here reads or sets it. Unity's Toggle exposes its state as isOn and
        /// raises onValueChanged when it changes.
        /// </summary>
        bool value;
        public ToggleGroup group;
    }

    public class ToggleGroup : MonoBehaviour { public bool allowSwitchOff; }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// Plain fields: value is neither clamped to minValue..maxValue nor does setting it raise
        /// onValueChanged, as Unity's Slider does.
        /// </summary>
        public float minValue, maxValue = 1f, value;
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string value = "";
        public bool readOnly;
        public int characterLimit;
        public Text textComponent;
        public Graphic placeholder;
        public bool isFocused;

        public string text
        {
            get { return value; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (this.value == v) return;
                this.value = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }

    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public Vector2 velocity;
        public float verticalNormalizedPosition;
        public void StopMovement() { velocity = Vector2.zero; }
    }

    public class Mask : MonoBehaviour { }
    public class LayoutElement : MonoBehaviour { public float preferredHeight, preferredWidth, minHeight, minWidth; }
    public class ContentSizeFitter : MonoBehaviour { }
    public class VerticalLayoutGroup : MonoBehaviour { }
    public class HorizontalLayoutGroup : MonoBehaviour { }
    public class GridLayoutGroup : MonoBehaviour { }
}
