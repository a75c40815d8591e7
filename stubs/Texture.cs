// Stand-in for Unity's Texture; not the engine.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
