// Stand-in for Unity's Time: a frame is 0.02 s; not the engine.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Engine.Frame * deltaTime; } }
		public static float deltaTime { get { return 0.02f; } }
	}
}
