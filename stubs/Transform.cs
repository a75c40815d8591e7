// Stand-in for Unity's Transform: position and rotation follow the parent; not the engine.
namespace UnityEngine
{
	public class Transform : Component
	{
		/// <summary>
		/// Assigning this keeps localPosition, so the world position moves; Unity's parent setter
		/// keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
	}
}
