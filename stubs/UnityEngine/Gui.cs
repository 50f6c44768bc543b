// Stand-in for Unity's immediate GUI (part of the UnityEngine.dll stand-in, see Host.cs): every
// control is recorded with its rect on the screen, and a button answers this frame's click.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	[System.Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[System.Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		internal static float groupX, groupY;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		static Texture Background(GUIStyle style) { return style != null ? style.normal.background : null; }

		public static void Label(Rect position, string text, GUIStyle style) { Host.Draw("Label", position, text, Background(style)); }
		public static void Box(Rect position, string text, GUIStyle style) { Host.Draw("Box", position, text, Background(style)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Host.Press(Host.Draw("Button", position, text, Background(style))); }
		public static bool Button(Rect position, Texture image) { return Host.Press(Host.Draw("Button", position, null, image)); }

		/// <summary>Draws the group's box; controls inside are placed relative to its corner.</summary>
		public static void BeginGroup(Rect position, GUIStyle style)
		{
			Host.Draw("Group", position, null, Background(style));
			groups.Push(position);
			groupX += position.x;
			groupY += position.y;
		}

		public static void EndGroup()
		{
			Rect r = groups.Pop();
			groupX -= r.x;
			groupY -= r.y;
		}
	}

	public class GUILayoutOption
	{
		internal bool isWidth;
		internal float value;
	}

	/// <summary>A simple flow layout: each group stacks its controls across or down from its corner.</summary>
	public static class GUILayout
	{
		class Group
		{
			public bool horizontal;
			public float x, y, width, height;
		}

		static readonly Stack<Group> groups = new Stack<Group>();

		public static void BeginArea(Rect screenRect) { groups.Push(new Group { x = screenRect.x, y = screenRect.y }); }
		public static void EndArea() { groups.Pop(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { Begin(true); }
		public static void EndHorizontal() { End(); }
		public static void BeginVertical(params GUILayoutOption[] options) { Begin(false); }
		public static void EndVertical() { End(); }

		/// <summary>
		/// Unity returns the position moved by the user's scrolling and clips the view. Here the
		/// position comes back unchanged and the view is just a vertical group.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Begin(false);
			return scrollPosition;
		}

		public static void EndScrollView() { End(); }

		/// <summary>
		/// Does nothing here and adds no space, unlike Unity, which inserts space that grows to
		/// fill the group.
		/// </summary>
		public static void FlexibleSpace() { }

		public static void Space(float pixels)
		{
			Group g = groups.Peek();
			if (g.horizontal) g.width += pixels;
			else g.height += pixels;
		}

		public static void Box(Texture image, params GUILayoutOption[] options) { Host.Draw("Box", Next(options), null, image); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return Host.Press(Host.Draw("Button", Next(options), null, image)); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption { isWidth = true, value = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { value = height }; }

		static void Begin(bool horizontal)
		{
			Group parent = groups.Peek();
			groups.Push(new Group { horizontal = horizontal, x = parent.x + (parent.horizontal ? parent.width : 0), y = parent.y + (parent.horizontal ? 0 : parent.height) });
		}

		static void End()
		{
			Group g = groups.Pop();
			Place(groups.Peek(), g.width, g.height);
		}

		static Rect Next(GUILayoutOption[] options)
		{
			// Without a Width or Height option, a control here is 64 by 20, whatever its content;
			// Unity sizes it from its content and style.
			float width = 64, height = 20;
			foreach (GUILayoutOption o in options)
				if (o.isWidth) width = o.value;
				else height = o.value;
			return Place(groups.Peek(), width, height);
		}

		static Rect Place(Group g, float width, float height)
		{
			var r = new Rect(g.x + (g.horizontal ? g.width : 0), g.y + (g.horizontal ? 0 : g.height), width, height);
			if (g.horizontal) { g.width += width; g.height = System.Math.Max(g.height, height); }
			else { g.height += height; g.width = System.Math.Max(g.width, width); }
			return r;
		}
	}
}
