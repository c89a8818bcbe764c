// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; every call adds an entry to
// the frame's draw list, and a button answers true in the frame in which a press starts inside it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { ScaleToFit }

    public class GUIStyle
    {
        public int fontSize;
        public RectOffset padding = new RectOffset();
        public RectOffset margin = new RectOffset();

        public static GUIStyle none => new GUIStyle();
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void Box(Rect position, string text) => Engine.Draw("box", position, text);

        public static bool Button(Rect position, string text)
        {
            Engine.Draw("button", position, text);
            return Engine.Hit(position);
        }

        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend) =>
            Engine.Draw("texture", position, image?.name);
    }

    public class GUILayoutOption
    {
        internal float? width, height;
    }

    /// <summary>Stacks elements top to bottom inside the area, shifted up by the scroll position.</summary>
    public static class GUILayout
    {
        static Rect area;
        static float top, viewTop;
        static int view;
        // Content height of each scroll view, in the order drawn, from the frame before.
        internal static readonly Dictionary<int, float> contents = new Dictionary<int, float>();

        internal static void NewFrame() => view = 0;

        public static void BeginArea(Rect screenRect)
        {
            area = Engine.clip = screenRect;
            top = screenRect.y;
        }

        public static void EndArea() => Engine.clip = new Rect(0, 0, Screen.width, Screen.height);

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
        {
            float max = contents.TryGetValue(view, out float content) ? Math.Max(0, content - area.height) : float.MaxValue;
            scrollPosition = new Vector2(0, Mathf.Clamp(scrollPosition.y, 0, max));
            top -= scrollPosition.y;
            viewTop = top;
            return scrollPosition;
        }

        public static void EndScrollView() => contents[view++] = top - viewTop;

        static Rect Next(GUIStyle style, GUILayoutOption[] options)
        {
            float w = area.width, h = (style.fontSize == 0 ? 16 : style.fontSize) + style.padding.top + style.padding.bottom;
            foreach (GUILayoutOption o in options)
            {
                w = o.width ?? w;
                h = o.height ?? h;
            }
            var r = new Rect(area.x, top, w, h);
            top += h;
            return r;
        }

        public static void Label(string text, params GUILayoutOption[] options) => Engine.Draw("label", Next(GUI.skin.label, options), text);

        public static void Box(string text, params GUILayoutOption[] options) => Engine.Draw("box", Next(GUI.skin.box, options), text);

        public static bool Button(Texture2D image, params GUILayoutOption[] options)
        {
            Rect r = Next(GUI.skin.button, options);
            Engine.Draw("button", r, image?.name);
            return Engine.Hit(r);
        }

        public static GUILayoutOption Width(float width) => new GUILayoutOption { width = width };
        public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };
    }
}
