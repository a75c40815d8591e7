// Stand-in for Unity's Component; not the engine.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		internal override bool Alive { get { return !Destroyed && gameObject.Alive; } }
	}
}
