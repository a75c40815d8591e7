// Stand-in for Unity's RaycastHit; not the engine.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public float distance;
	}
}
