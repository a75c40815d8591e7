// Stand-in for Unity's Texture2D: blank; not the engine.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
	}
}
