// Stand-in for Unity's CharacterController; not the engine.
namespace UnityEngine
{
	public class CharacterController : Component
	{
	}
}
