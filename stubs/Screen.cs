// Stand-in for Unity's Screen; not the engine.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
