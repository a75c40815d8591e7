// Stand-in for Unity's WaitForSeconds; not the engine.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}
}
