// Stand-in for Unity's engine (not the real engine): immediate-mode GUI that records what the Repaint pass draws (Engine.Drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum EventType { MouseDown = 0, MouseUp = 1, Repaint = 7, Layout = 8 }

	public sealed class Event {
		static Event cur = new Event();
		public static Event current { get { return cur; } }
		public EventType type = EventType.Layout;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState {
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIContent {
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public bool wordWrap;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();

		public GUIStyle() {
		}
		public GUIStyle(GUIStyle other) {
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			fontSize = other.fontSize;
			normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
			active = new GUIStyleState { textColor = other.active.textColor, background = other.active.background };
		}

		// No font metrics here: an estimate from the text length, the font size and the width.
		public float CalcHeight(GUIContent content, float width) {
			float size = fontSize > 0 ? fontSize : 14;
			float charWidth = size * 0.5f, line = size * 1.25f;
			int lines = 0;
			foreach (string para in (content.text ?? "").Split('\n')) {
				lines += wordWrap && width > 0 ? Math.Max(1, (int)Math.Ceiling(para.Length * charWidth / width)) : 1;
			}
			return lines * line;
		}
	}

	public class GUI {
		public static Color color = Color.white;
		static List<Rect> groups = new List<Rect>(); // absolute group rects (offset and clip)

		internal static void BeginPass() {
			color = Color.white;
			groups.Clear();
		}

		static void Record(string kind, Rect r, string text) {
			if (Event.current.type != EventType.Repaint) {
				return;
			}
			Rect a = Absolute(r);
			if (a.width < 0 || a.height < 0) {
				return;
			}
			Engine.Drawn.Add(new DrawnItem { Kind = kind, Rect = a, Text = text });
		}

		// Offset by the open groups and clipped to the innermost one; a negative size means clipped away.
		static Rect Absolute(Rect r) {
			if (groups.Count == 0) {
				return r;
			}
			Rect g = groups[groups.Count - 1];
			float x = r.x + g.x, y = r.y + g.y;
			float x0 = Math.Max(x, g.x), y0 = Math.Max(y, g.y);
			float x1 = Math.Min(x + r.width, g.x + g.width), y1 = Math.Min(y + r.height, g.y + g.height);
			return new Rect(x0, y0, x1 - x0, y1 - y0);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text); }
		public static void Box(Rect position, string text) { Record("box", position, text); }
		public static void DrawTexture(Rect position, Texture image) {
			if (image != null) {
				Record("texture", position, image.name);
			}
		}

		// True in the MouseUp pass when the pointer (Input.mousePosition in GUI space) is on the button.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Record("button", position, text);
			if (Event.current.type != EventType.MouseUp) {
				return false;
			}
			Vector3 m = Input.mousePosition;
			return Absolute(position).Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void BeginGroup(Rect position) { groups.Add(Absolute(position)); }
		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }
	}
}
