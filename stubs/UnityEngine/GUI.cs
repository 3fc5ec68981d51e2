// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent):
// nothing is drawn; each call of an OnGUI is recorded for the host's `show`, and a button, text
// field or slider answers the click, typing or setting the host has queued for it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text = "";
        public Texture image;
        /// <summary>
        /// Here each read makes a new empty content, whereas Unity's GUIContent.none is one shared
        /// static instance.
        /// </summary>
        public static GUIContent none { get { return new GUIContent(); } }
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }

    public class Font : Object { }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.white;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public RectOffset padding = new RectOffset();
        public static GUIStyle none { get { return new GUIStyle(); } }
        public GUIStyle() { }
        /// <summary>
        /// This copy takes only the font size, alignment, font style, word wrap and font. Unity's
        /// copy constructor copies every setting of the other style, including its name, states and
        /// offsets.
        /// </summary>
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; fontStyle = other.fontStyle; wordWrap = other.wordWrap; font = other.font; }
        /// <summary>
        /// A string becomes a new style that carries only the name. Unity instead looks the name up
        /// in the current GUI.skin and uses that skin's style.
        /// </summary>
        public static implicit operator GUIStyle(string styleName) { return new GUIStyle { name = styleName }; }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
        public GUIStyle toggle = new GUIStyle();
        public GUIStyle window = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle();
        public GUIStyle horizontalScrollbar = new GUIStyle();
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>One thing an OnGUI drew: its kind, the object whose script drew it, and its text.</summary>
    public class GUIRecord
    {
        public string kind;
        public string owner;
        public string text;
        public Rect rect;
        public override string ToString() { return kind + " [" + owner + "] " + text; }
    }

    public static class GUI
    {
        internal static MonoBehaviour current;
        static List<GUIRecord> drawing = new List<GUIRecord>();
        static readonly Dictionary<string, int> fieldCounts = new Dictionary<string, int>();

        /// <summary>What the OnGUI calls of the last frame drew.</summary>
        public static List<GUIRecord> lastFrame = new List<GUIRecord>();

        /// <summary>The label of the button the next frame clicks: its text, its texture's name, or OWNER#N.</summary>
        public static string pendingClick;

        /// <summary>Typing queued for OnGUI text fields, by OWNER#N (N counting from 1), or by OWNER for the first.</summary>
        public static readonly Dictionary<string, string> pendingText = new Dictionary<string, string>();

        /// <summary>Slider values queued, by OWNER#N as for text fields.</summary>
        public static readonly Dictionary<string, float> pendingSlider = new Dictionary<string, float>();

        public static GUISkin skin = new GUISkin();
        public static int depth;
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static bool enabled = true;

        internal static void beginFrame() { drawing = new List<GUIRecord>(); fieldCounts.Clear(); }
        internal static void endFrame() { lastFrame = drawing; }

        static string owner() { return current != null ? current.gameObject.name : "?"; }

        static GUIRecord record(string kind, Rect rect, string text)
        {
            var r = new GUIRecord { kind = kind, owner = owner(), text = text ?? "", rect = rect };
            drawing.Add(r);
            return r;
        }

        static string nextKey(string kind)
        {
            string key = owner() + ":" + kind;
            int n;
            fieldCounts.TryGetValue(key, out n);
            fieldCounts[key] = ++n;
            return owner() + "#" + n;
        }

        static string label(Texture image) { return image != null ? image.name : ""; }

        static bool clicked(string text)
        {
            string numbered = nextKey("button");
            if (pendingClick == null || !enabled) return false;
            if (pendingClick == numbered || (!string.IsNullOrEmpty(text) && pendingClick == text))
            {
                pendingClick = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text) { record("label", position, text); }
        public static void Label(Rect position, string text, GUIStyle style) { record("label", position, text); }
        public static void Label(Rect position, Texture image) { record("label", position, label(image)); }
        public static void Label(Rect position, Texture image, GUIStyle style) { record("label", position, label(image)); }
        public static void Label(Rect position, GUIContent content) { record("label", position, content.text); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { record("label", position, content.text); }
        public static void Box(Rect position, string text) { record("box", position, text); }
        public static void Box(Rect position, string text, GUIStyle style) { record("box", position, text); }
        public static void Box(Rect position, Texture image) { record("box", position, label(image)); }
        public static void Box(Rect position, Texture image, GUIStyle style) { record("box", position, label(image)); }
        public static void Box(Rect position, GUIContent content) { record("box", position, content.text); }

        public static bool Button(Rect position, string text) { return Button(position, text, (GUIStyle)null); }
        public static bool Button(Rect position, string text, GUIStyle style) { record("button", position, text); return clicked(text); }
        public static bool Button(Rect position, Texture image) { return Button(position, image, null); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { record("button", position, label(image)); return clicked(label(image)); }
        public static bool Button(Rect position, GUIContent content) { return Button(position, content, null); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { string t = content.text != "" ? content.text : label(content.image); record("button", position, t); return clicked(t); }

        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }

        public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue); }
        public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, int.MaxValue); }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return TextField(position, text, maxLength); }

        public static string TextField(Rect position, string text, int maxLength)
        {
            string key = nextKey("field");
            string typed;
            if (pendingText.TryGetValue(key, out typed) || (key.EndsWith("#1") && pendingText.TryGetValue(owner(), out typed)))
            {
                pendingText.Remove(key);
                pendingText.Remove(owner());
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            }
            record("field", position, text);
            return text;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            string key = nextKey("slider");
            float set;
            if (pendingSlider.TryGetValue(key, out set)) { pendingSlider.Remove(key); value = Mathf.Clamp(set, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue)); }
            record("slider", position, key + " " + value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            return value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) { return HorizontalSlider(position, value, leftValue, rightValue); }

        public static bool Toggle(Rect position, bool value, string text)
        {
            record("toggle", position, text + (value ? " [x]" : " [ ]"));
            return clicked(text) ? !value : value;
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, text); }
        public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) { return Toggle(position, value, label(image)); }
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) { return Toggle(position, value, content.text); }

        /// <summary>
        /// Groups and scroll views do nothing here, so a rect recorded inside them stays in the
        /// caller's own coordinates. Unity makes such rects relative to the group and clips to it.
        /// </summary>
        public static void BeginGroup(Rect position) { }
        public static void BeginGroup(Rect position, GUIStyle style) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return scrollPosition; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) { return scrollPosition; }
        public static void EndScrollView() { }

        /// <summary>
        /// Layout calls are recorded with an empty rect because no layout is computed and every
        /// GUILayoutOption is ignored. Unity places each control by its layout group and options.
        /// </summary>
        internal static GUIRecord layoutRecord(string kind, string text) { return record(kind, new Rect(), text); }
        internal static bool layoutClicked(string text) { return clicked(text); }
    }

    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout }

    /// <summary>The GUI event being processed; OnGUI runs once a frame, as a repaint.</summary>
    public class Event
    {
        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
        /// <summary>
        /// This is one instance that always reads Repaint, even outside OnGUI. In Unity,
        /// Event.current is null outside OnGUI and changes with each Layout, input and Repaint
        /// event.
        /// </summary>
        public static Event current = new Event();
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void Space(float pixels) { }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.layoutRecord("label", text); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.layoutRecord("label", text); }
        public static void Label(Texture image, params GUILayoutOption[] options) { GUI.layoutRecord("label", image != null ? image.name : ""); }
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { GUI.layoutRecord("label", image != null ? image.name : ""); }
        public static bool Button(string text, params GUILayoutOption[] options) { GUI.layoutRecord("button", text); return GUI.layoutClicked(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.layoutRecord("button", text); return GUI.layoutClicked(text); }
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { string t = image != null ? image.name : ""; GUI.layoutRecord("button", t); return GUI.layoutClicked(t); }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { GUI.layoutRecord("toggle", text + (value ? " [x]" : " [ ]")); return GUI.layoutClicked(text) ? !value : value; }
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return Toggle(value, text, options); }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Does nothing here, while Unity changes GUI.matrix so that later controls draw rotated.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    /// <summary>
    /// Only the four diagonal elements exist here, whereas Unity's Matrix4x4 has all sixteen
    /// elements and its arithmetic.
    /// </summary>
    public struct Matrix4x4
    {
        public float m00, m11, m22, m33;
        public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
    }
}
