// Stand-in for Unity's Camera: a perspective view from its transform; not the engine.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		internal float TanHalfHeight { get { return MathF.Tan(fieldOfView * MathF.PI / 360); } }

		// x and y from 0 to 1 across the view, z the distance ahead.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float height = position.z * TanHalfHeight;
			return transform.position + transform.forward * position.z + transform.right * ((position.x * 2 - 1) * height * aspect) + transform.up * ((position.y * 2 - 1) * height);
		}
	}
}
