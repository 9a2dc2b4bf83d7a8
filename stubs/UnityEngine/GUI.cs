// Stands in for the game engine, not the engine itself: input and the immediate-mode GUI. Each GUI call is
// recorded for the frame as a line, since there is no renderer to draw it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode
    {
        C
    }

    public static class Input
    {
        internal static KeyCode? key;
        internal static bool click;

        // Pixels from the bottom left of the screen.
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode code) => key == code;

        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    // Pixels from the top left of the screen, as the GUI counts them.
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Contains(float pointX, float pointY) => pointX >= x && pointX < x + width && pointY >= y && pointY < y + height;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##} x {3:0.##})", x, y, width, height);
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class GUIStyle
    {
        public string name;
    }

    public static class GUI
    {
        // The calls of the last frame, one line each: kind, rect, text or texture, style.
        public static List<string> lines = new List<string>();
        internal static bool clickUsed;

        public static bool Button(Rect position, Texture image) => Button(position, Name(image), null);

        public static bool Button(Rect position, string text) => Button(position, text, null);

        // True when this frame's click lies in the button; the first such button uses the click up.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, style);
            bool pressed = Input.click && !clickUsed && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            clickUsed |= pressed;
            return pressed;
        }

        public static void Box(Rect position, string text) => Record("Box", position, text, null);

        public static void Box(Rect position, Texture image) => Record("Box", position, Name(image), null);

        public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, text, style);

        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, Name(image), null);

        static string Name(Texture image) => image == null ? "(none)" : image.name;

        static void Record(string kind, Rect position, string content, GUIStyle style) =>
            lines.Add(kind + " " + position + " " + content + (style == null ? "" : " [" + style.name + "]"));
    }
}
