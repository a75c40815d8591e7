// Stand-in for Unity's Coroutine: a routine that MonoBehaviour and Engine step; not the engine.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal IEnumerator Routine;
		internal string Name;
		internal bool Done;
		float Until;

		internal Coroutine(IEnumerator routine, string name)
		{
			Routine = routine;
			Name = name;
		}

		// null waits a frame, WaitForSeconds its time, a Coroutine its end.
		internal bool Ready
		{
			get
			{
				Coroutine other = Routine.Current as Coroutine;
				return other != null ? other.Done : Time.time >= Until;
			}
		}

		internal void Advance()
		{
			if (!Routine.MoveNext())
			{
				Done = true;
				return;
			}
			WaitForSeconds wait = Routine.Current as WaitForSeconds;
			Until = wait != null ? Time.time + wait.Seconds : Time.time + Time.deltaTime;
		}
	}
}
