// Stand-in for Unity's Renderer: a box of the given center and size around its transform; not the engine.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}
}
