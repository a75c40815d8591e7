// Stand-in for Unity's Random; not the engine.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random Generator = new System.Random();

		public static float value { get { return (float)Generator.NextDouble(); } }

		public static void InitState(int seed)
		{
			Generator = new System.Random(seed);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return Generator.Next(min, max);
		}
	}
}
