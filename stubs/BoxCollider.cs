// Stand-in for Unity's BoxCollider: an axis-aligned box around its transform; not the engine.
namespace UnityEngine
{
	public class BoxCollider : Component
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}
}
