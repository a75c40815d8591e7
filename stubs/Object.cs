// Stand-in for Unity's Object; not the engine.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool Destroyed;

		internal virtual bool Alive { get { return !Destroyed; } }

		public static void Destroy(Object obj)
		{
			obj.Destroyed = true;
		}

		// False for null or a destroyed object.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && obj.Alive;
		}
	}
}
