// Stand-in for Unity's MonoBehaviour: coroutines run as Unity runs them, stepped by Engine; not the engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> Routines = new List<Coroutine>();
		internal bool Started;

		// Runs to the first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Run(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName);
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			return Run((IEnumerator)method.Invoke(this, args), methodName);
		}

		// Stops the coroutines started under that name.
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine routine in Routines)
				if (routine.Name == methodName)
					routine.Done = true;
		}

		Coroutine Run(IEnumerator routine, string name)
		{
			Coroutine coroutine = new Coroutine(routine, name);
			Routines.Add(coroutine);
			coroutine.Advance();
			return coroutine;
		}
	}
}
