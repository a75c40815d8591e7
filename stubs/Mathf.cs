// Stand-in for Unity's Mathf; not the engine.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * System.Math.Clamp(t, 0, 1);
		}
	}
}
