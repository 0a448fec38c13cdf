// A stand-in for the Unity engine: the immediate GUI (buttons answer a click of the host; drawing
// draws nothing, as no renderer is rebuilt), GUI textures and texts, uGUI texts and canvases.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;

        public GUISkin()
        {
            customStyles = new GUIStyle[32];
            for (int i = 0; i < customStyles.Length; i++)
                customStyles[i] = new GUIStyle();
        }
    }

    public static class GUI
    {
        internal static Vector2? click;
        static Vector2? passClick;
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;

        internal static void Reset()
        {
            click = passClick = null;
            skin = new GUISkin();
            color = Color.white;
        }

        internal static void BeginPass()
        {
            passClick = click;
            click = null;
        }

        internal static void EndPass() { passClick = null; }

        /// <summary>
        /// True in the OnGUI pass after a click inside the rect (GUI coordinates, y down). The first
        /// button that takes the click uses it up.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (!passClick.HasValue || !position.Contains(passClick.Value))
                return false;
            passClick = null;
            return true;
        }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, "", style); }
        public static bool Button(Rect position, Texture image) { return Button(position, "", null); }

        public static void DrawTexture(Rect position, Texture image) { }
    }

    /// <summary>A texture laid on the screen: its rect is its object's viewport position plus pixelInset.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains((Vector2)screenPosition); }

        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            GUITexture g = (GUITexture)clone;
            g.pixelInset = pixelInset;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
