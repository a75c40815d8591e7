// Stand-in for Unity's Standard Assets cross-platform input, which the game's code names but does not call.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
	}
}
