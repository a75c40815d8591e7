// Stand-in for Unity's GeometryUtility: frustum planes and the box test against them; not the engine.
namespace UnityEngine
{
	public static class GeometryUtility
	{
		// Left, right, bottom, top, near and far, their normals pointing into the view.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Transform t = camera.transform;
			float tanV = camera.TanHalfHeight, tanH = tanV * camera.aspect;
			return new Plane[]
			{
				new Plane(t.right + t.forward * tanH, t.position),
				new Plane(-t.right + t.forward * tanH, t.position),
				new Plane(t.up + t.forward * tanV, t.position),
				new Plane(-t.up + t.forward * tanV, t.position),
				new Plane(t.forward, t.position + t.forward * camera.nearClipPlane),
				new Plane(-t.forward, t.position + t.forward * camera.farClipPlane),
			};
		}

		// False once the box lies wholly behind one plane.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			foreach (Plane plane in planes)
			{
				Vector3 n = plane.normal, min = bounds.min, max = bounds.max;
				Vector3 farthest = new Vector3(n.x >= 0 ? max.x : min.x, n.y >= 0 ? max.y : min.y, n.z >= 0 ? max.z : min.z);
				if (Vector3.Dot(n, farthest) + plane.distance < 0)
					return false;
			}
			return true;
		}
	}
}
