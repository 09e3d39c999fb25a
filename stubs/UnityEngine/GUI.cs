// Stand-in for the Unity engine's immediate-mode GUI: controls answer the host's clicks and every draw is recorded; written for the Krog game, not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle { public GUIStyle() { } }
	public class GUISkin : Object { }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// One thing that OnGUI drew this frame, in screen pixels with a top-left origin.
	public class GuiDraw
	{
		public string kind, text;
		public Rect rect;
		public Texture texture;
		public override string ToString() => kind + " \"" + text + "\"" + (texture != null ? " [" + texture.name + "]" : "") + " " + rect;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;
		internal static List<GuiDraw> drawn = new List<GuiDraw>();
		internal static Vector2? click;  // the point of this frame's click, top-left origin
		internal static string typed;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		internal static void BeginFrame() { drawn = new List<GuiDraw>(); groups.Clear(); }
		static Rect Abs(Rect r) { var o = groups.Count > 0 ? groups.Peek() : Vector2.zero; return new Rect(r.x + o.x, r.y + o.y, r.width, r.height); }
		static Rect Record(string kind, Rect r, string text, Texture tex)
		{
			var a = Abs(r);
			drawn.Add(new GuiDraw { kind = kind, rect = a, text = text, texture = tex });
			return a;
		}
		static bool Clicked(Rect abs)
		{
			if (!enabled || click == null || !abs.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Label(Rect r, string text) => Record("Label", r, text, null);
		public static void Label(Rect r, string text, GUIStyle style) => Record("Label", r, text, null);
		public static void Label(Rect r, Texture image) => Record("Label", r, null, image);
		public static void Label(Rect r, Texture image, GUIStyle style) => Record("Label", r, null, image);
		public static void DrawTexture(Rect r, Texture image) => Record("Texture", r, null, image);
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) => Record("Texture", r, null, image);

		public static bool Button(Rect r, string text) => Clicked(Record("Button", r, text, null));
		public static bool Button(Rect r, string text, GUIStyle style) => Clicked(Record("Button", r, text, null));
		public static bool Button(Rect r, Texture image) => Clicked(Record("Button", r, null, image));
		public static bool Button(Rect r, Texture image, GUIStyle style) => Clicked(Record("Button", r, null, image));

		public static bool Toggle(Rect r, bool value, string text) => Clicked(Record("Toggle", r, text, null)) ? !value : value;

		const float SliderThumb = 10;
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			var a = Record("Slider", r, null, null);
			var at = click;
			if (!Clicked(a)) return value;
			// the thumb's centre runs from half a thumb in at the left to half a thumb in at the right: a click at either end gives that end
			return left + Mathf.Clamp01((at.Value.x - a.x - SliderThumb / 2) / (a.width - SliderThumb)) * (right - left);
		}

		public static string TextField(Rect r, string text, int maxLength)
		{
			var a = Record("TextField", r, text, null);
			if (typed == null || !Clicked(a)) return text;
			var t = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			drawn.Last().text = t;
			return t;
		}
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style) => TextField(r, text, maxLength);

		public static void BeginGroup(Rect r) => BeginGroup(r, (string)null);
		public static void BeginGroup(Rect r, string text) { var a = Record("Group", r, text, null); groups.Push(new Vector2(a.x, a.y)); }
		public static void BeginGroup(Rect r, Texture image) { var a = Record("Group", r, null, image); groups.Push(new Vector2(a.x, a.y)); }
		public static void BeginGroup(Rect r, GUIStyle style) => BeginGroup(r);
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
	}
}
