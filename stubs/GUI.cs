// Stand-in for Unity's GUI: the current frame's draws are kept in Drawn, to be read; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public class Draw
		{
			public Rect Area;
			public object Content;
			public Color Color;
		}

		public static Color color = Color.white;
		public static List<Draw> Drawn = new List<Draw>();

		public static void DrawTexture(Rect position, Texture image)
		{
			Drawn.Add(new Draw { Area = position, Content = image, Color = color });
		}

		public static void Label(Rect position, string text)
		{
			Drawn.Add(new Draw { Area = position, Content = text, Color = color });
		}
	}
}
