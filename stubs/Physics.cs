// Stand-in for Unity's Physics: rays against the scene's BoxColliders; not the engine.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance, layerMask);
		}

		// The nearest box on a layer in the mask that the ray enters within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (GameObject obj in Engine.Objects)
				foreach (Component component in obj.Components)
				{
					BoxCollider box = component as BoxCollider;
					if (box == null || !box.Alive || !obj.activeSelf || (layerMask & (1 << obj.layer)) == 0)
						continue;
					Bounds bounds = box.bounds;
					float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
					for (int i = 0; i < 3; i++)
					{
						float a = (bounds.min[i] - origin[i]) / direction[i], b = (bounds.max[i] - origin[i]) / direction[i];
						enter = Math.Max(enter, Math.Min(a, b));
						exit = Math.Min(exit, Math.Max(a, b));
					}
					if (enter <= exit && enter >= 0 && enter <= maxDistance && enter < hitInfo.distance)
						hitInfo.distance = enter;
				}
			return hitInfo.distance <= maxDistance;
		}
	}
}
