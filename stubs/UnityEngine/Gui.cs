// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Each OnGUI pass records what
// it draws for the host to show, and a queued tap goes to the first control drawn whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
		public string text = "";
	}

	public class GUIStyle
	{
		public Font font;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static GUISkin skin;

		static void Draw(string kind, Rect rect, string text)
		{
			Engine.drawn.Add(new Engine.Drawn { kind = kind, rect = rect, text = text });
		}

		/// <summary>True when this control takes the queued tap.</summary>
		static bool Tapped(Rect rect)
		{
			if (Engine.tap == null || !rect.Contains(Engine.tap.Value))
				return false;
			Engine.tap = null;
			return true;
		}

		public static void DrawTexture(Rect rect, Texture image) { Draw("Texture", rect, image == null ? "" : image.name); }
		public static void Box(Rect rect, string text) { Draw("Box", rect, text); }
		public static void Box(Rect rect, GUIContent content, GUIStyle style) { Draw("Box", rect, content.text); }
		public static void Label(Rect rect, string text) { Draw("Label", rect, text); }
		public static void Label(Rect rect, string text, GUIStyle style) { Draw("Label", rect, text); }
		public static bool Button(Rect rect, string text) { Draw("Button", rect, text); return Tapped(rect); }
		/// <summary>
		/// The style is ignored in this stub, while Unity draws the control with it.
		/// </summary>
		public static bool Button(Rect rect, string text, GUIStyle style) { return Button(rect, text); }
		public static bool Button(Rect rect, GUIContent content, GUIStyle style) { return Button(rect, content.text); }

		public static bool Toggle(Rect rect, bool value, string text)
		{
			Draw("Toggle", rect, text + (value ? " [x]" : " [ ]"));
			return Tapped(rect) ? !value : value;
		}

		/// <summary>A tap sets the value at the tapped point.</summary>
		public static float HorizontalSlider(Rect rect, float value, float leftValue, float rightValue)
		{
			Draw("Slider", rect, value.ToString("0.##"));
			Vector2? at = Engine.tap;
			return Tapped(rect) ? leftValue + (rightValue - leftValue) * (at.Value.x - rect.x) / rect.width : value;
		}
	}

	public class GUILayoutOption
	{
		internal float? width, height;
	}

	/// <summary>Buttons in an area, laid left to right in a horizontal group, else top to bottom.</summary>
	public static class GUILayout
	{
		const float Spacing = 4f;
		static readonly Stack<Rect> areas = new Stack<Rect>();
		static float cursorX, cursorY;
		static bool horizontal;

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

		public static void BeginArea(Rect area) { areas.Push(area); cursorX = cursorY = 0f; }
		public static void EndArea() { areas.Pop(); }
		/// <summary>
		/// Only a flag here: groups do not nest and the cursor does not move down past the row on
		/// EndHorizontal, unlike Unity's layout groups.
		/// </summary>
		public static void BeginHorizontal() { horizontal = true; }
		public static void EndHorizontal() { horizontal = false; }

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			// Each button is 100 by 20 unless an option sets a size, whereas Unity's GUILayout
			// sizes a button from its text and style.
			float width = 100f, height = 20f;
			foreach (GUILayoutOption option in options)
			{
				width = option.width ?? width;
				height = option.height ?? height;
			}
			Rect area = areas.Count > 0 ? areas.Peek() : new Rect(0f, 0f, Screen.width, Screen.height);
			var rect = new Rect(area.x + cursorX, area.y + cursorY, width, height);
			if (horizontal)
				cursorX += width + Spacing;
			else
				cursorY += height + Spacing;
			return GUI.Button(rect, text, style);
		}
	}
}
