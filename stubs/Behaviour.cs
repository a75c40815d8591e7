// Stand-in for Unity's Behaviour; not the engine.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
