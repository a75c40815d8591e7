// Stand-in for Unity's LayerMask: one bit a layer; not the engine.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
	}
}
