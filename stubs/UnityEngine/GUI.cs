// Stand-in for Unity's immediate-mode GUI: GUI, GUIStyle and GUIStyleState. Controls are not
// drawn; each frame's are kept in GUI.drawn for the host to print, and a button answers the
// host's tap.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>A control drawn in the last frame, with its style as it was drawn.</summary>
        public sealed class Control
        {
            public string kind;
            public Rect rect;
            public string text;
            public string style;
            public Texture2D background;
        }

        public static readonly List<Control> drawn = new List<Control>();

        public static void Box(Rect position, string text)
        {
            Draw("Box", position, text, null);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text, style);
        }

        /// <summary>True when this frame's tap falls inside the rect (top-left origin); one button takes it.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, text, style);
            if (Player.tap.HasValue && position.Contains(Player.tap.Value))
            {
                Player.tap = null;
                return true;
            }
            return false;
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, null);
        }

        static void Draw(string kind, Rect position, string text, GUIStyle style)
        {
            Control c = new Control();
            c.kind = kind;
            c.rect = position;
            c.text = text;
            c.style = style == null ? string.Empty : style.name;
            c.background = style == null ? null : style.normal.background;
            drawn.Add(c);
        }
    }
}
