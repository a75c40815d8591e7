// Stand-in for Unity's ParticleSystem; not the engine.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
	}
}
