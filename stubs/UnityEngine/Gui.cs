// Stand-in for the UnityEngine engine (immediate-mode GUI, input and textures): GUI records what
// it draws for the host to read, Button is true for the click that the host gives inside its
// rect, and Input holds what the host sets. Host-side calls: Host.Click, Input.SetKey,
// Input.SetAxis, Input.SetMouse, Input.SetTouches, GUI.drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 1, height = 1;
	}
	public class Texture2D : Texture
	{
		public Texture2D () {}
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyle (string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle horizontalSlider = new GUIStyle("horizontalslider");
		public GUIStyle horizontalSliderThumb = new GUIStyle("horizontalsliderthumb");
		/// <summary>A skin whose custom styles are named "style0" to "style{count-1}".</summary>
		public GUISkin (int count = 0)
		{
			customStyles = new GUIStyle[count];
			for (int i = 0; i < count; i++) customStyles[i] = new GUIStyle("style" + i);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The inset is in pixels from the bottom left, offset by the object's viewport position.
		Rect ScreenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}
		public bool HitTest (Vector3 screenPosition) { return ScreenRect.Contains(screenPosition); }
		public Rect GetScreenRect () { return ScreenRect; }
	}

	public static class GUI
	{
		/// <summary>What OnGUI drew in the last frame, a line each, for the host to read.</summary>
		public static readonly List<string> drawn = new List<string>();
		static readonly List<string> drawing = new List<string>();
		static readonly Dictionary<Behaviour, int> depths = new Dictionary<Behaviour, int>();
		internal static Vector2? click;
		static Vector2 offset;
		static Rect? clip;

		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void Reset () { drawn.Clear(); drawing.Clear(); depths.Clear(); click = null; }
		internal static void BeginFrame () { drawing.Clear(); }
		internal static void EndFrame () { drawn.Clear(); drawn.AddRange(drawing); click = null; }
		internal static int DepthOf (Behaviour b) { int d; return depths.TryGetValue(b, out d) ? d : 0; }
		internal static void BeginBehaviour (Behaviour b)
		{
			depth = DepthOf(b); matrix = Matrix4x4.identity; offset = Vector2.zero; clip = null;
		}
		internal static void EndBehaviour (Behaviour b) { depths[b] = depth; }

		static Rect Place (Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static string Name (object o) { return o == null ? "null" : o is Object ? ((Object)o).name : o.ToString(); }
		static void Record (string what) { drawing.Add(what); }

		// The click point, taken back through the GUI matrix, when it falls inside the rect.
		static bool Clicked (Rect r)
		{
			if (click == null) return false;
			Vector2 c = click.Value;
			if (clip != null && !clip.Value.Contains(c)) return false;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0));
			if (c.x < Math.Min(a.x, b.x) || c.x >= Math.Max(a.x, b.x) || c.y < Math.Min(a.y, b.y) || c.y >= Math.Max(a.y, b.y)) return false;
			click = null;
			return true;
		}

		public static void DrawTexture (Rect r, Texture t)
		{
			if (t == null) throw new ArgumentNullException("image");
			Record("Texture " + Name(t) + " " + Place(r));
		}
		/// <summary>
		/// The style is ignored and only the text and placed rect are recorded, while Unity draws
		/// the text with the given style.
		/// </summary>
		public static void Label (Rect r, string text, GUIStyle style) { Record("Label " + text + " " + Place(r)); }

		static bool DoButton (Rect r, string content, GUIStyle style)
		{
			r = Place(r);
			Record("Button " + (content == "" ? "" : content + " ") + (style != null ? style.name + " " : "") + r);
			return Clicked(r);
		}
		public static bool Button (Rect r, string text) { return DoButton(r, text, null); }
		public static bool Button (Rect r, string text, GUIStyle style) { return DoButton(r, text, style); }
		public static bool Button (Rect r, Texture image) { return DoButton(r, Name(image), null); }
		public static bool Button (Rect r, Texture image, GUIStyle style) { return DoButton(r, Name(image), style); }

		/// <summary>
		/// The slider and thumb styles are ignored here, while Unity draws and measures the slider
		/// with them; no drag state is kept, so the value follows the pointer only while it stays
		/// inside the rect.
		/// </summary>
		public static float HorizontalSlider (Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb)
		{
			r = Place(r);
			Record("Slider " + value.ToString("F0") + " " + r);
			Vector2 m = Input.GuiMouse;
			if (Input.GetMouseButton(0) && r.Contains(m))
				value = left + Mathf.Clamp01((m.x - r.x) / r.width) * (right - left);
			return value;
		}

		// A drag inside the view scrolls it, within the content.
		public static Vector2 BeginScrollView (Rect position, Vector2 scroll, Rect view)
		{
			position = Place(position);
			if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && position.Contains(Input.GuiMouse))
			{
				scroll -= Input.GuiMouseDelta;
				scroll.x = Mathf.Clamp(scroll.x, 0, Math.Max(0, view.width - position.width));
				scroll.y = Mathf.Clamp(scroll.y, 0, Math.Max(0, view.height - position.height));
			}
			Record("ScrollView " + scroll + " " + position);
			clip = position;
			offset = new Vector2(position.x - scroll.x + view.x, position.y - scroll.y + view.y);
			return scroll;
		}
		public static void EndScrollView () { clip = null; offset = Vector2.zero; }
	}

	/// <summary>
	/// Only these keys exist, and their underlying numbers differ from those of Unity's KeyCode.
	/// </summary>
	public enum KeyCode { Escape, LeftControl, T, Y, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool mouseHeld, mousePrev, mouseDown, mouseUp;
		static Vector3 mouseLast;
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		internal static Vector2 GuiMouse { get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); } }
		internal static Vector2 GuiMouseDelta { get { return new Vector2(mousePosition.x - mouseLast.x, mouseLast.y - mousePosition.y); } }

		/// <summary>Host: holds or releases a key.</summary>
		public static void SetKey (KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
		/// <summary>Host: sets an axis ("Horizontal", "Vertical", "Mouse ScrollWheel").</summary>
		public static void SetAxis (string name, float value) { axes[name] = value; }
		/// <summary>Host: moves the mouse (pixels from the bottom left) and holds or releases its button.</summary>
		public static void SetMouse (Vector3 position, bool pressed) { mousePosition = position; mouseHeld = pressed; }
		/// <summary>Host: the touches of the coming frames.</summary>
		public static void SetTouches (params Touch[] touches) { touchList = touches; }

		internal static void Reset ()
		{
			held.Clear(); prev.Clear(); down.Clear(); up.Clear(); axes.Clear(); touchList = new Touch[0];
			mouseHeld = mousePrev = mouseDown = mouseUp = false; mousePosition = Vector3.zero; mouseLast = Vector3.zero;
		}
		internal static void BeginFrame ()
		{
			down.Clear(); up.Clear();
			foreach (KeyCode k in held) if (!prev.Contains(k)) down.Add(k);
			foreach (KeyCode k in prev) if (!held.Contains(k)) up.Add(k);
			prev.Clear(); prev.UnionWith(held);
			mouseDown = mouseHeld && !mousePrev; mouseUp = !mouseHeld && mousePrev;
			mousePrev = mouseHeld;
		}
		internal static void EndFrame () { mouseLast = mousePosition; }

		public static bool GetKey (KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown (KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp (KeyCode k) { return up.Contains(k); }
		/// <summary>
		/// Any name but the four arrows gives false here, whereas Unity throws for an unknown key
		/// name.
		/// </summary>
		public static bool GetKey (string name)
		{
			switch (name)
			{
				case "up": return GetKey(KeyCode.UpArrow);
				case "down": return GetKey(KeyCode.DownArrow);
				case "left": return GetKey(KeyCode.LeftArrow);
				case "right": return GetKey(KeyCode.RightArrow);
				default: return false;
			}
		}
		/// <summary>
		/// An axis the host never set reads 0 here, unsmoothed, while Unity throws for an axis
		/// missing from its input settings.
		/// </summary>
		public static float GetAxis (string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		/// <summary>
		/// Only button 0 exists; any other number is always false.
		/// </summary>
		public static bool GetMouseButton (int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int b) { return b == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int b) { return b == 0 && mouseUp; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch (int i) { return touchList[i]; }
	}

	public static class Gizmos
	{
		/// <summary>What OnDrawGizmos drew, for the host to read.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static Color color = Color.white;
		public static void DrawSphere (Vector3 center, float radius) { drawn.Add("Sphere " + center + " " + radius); }
		public static void DrawLine (Vector3 a, Vector3 b) { drawn.Add("Line " + a + " " + b); }
	}
}
