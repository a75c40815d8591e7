// The Unity stand-in's own class, in place of the engine's player loop: it runs the frames of the scene
// that the game's code builds. Not part of Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static int Frame;

		// Empties the scene and sets the time to 0.
		public static void Reset()
		{
			Objects.Clear();
			Frame = 0;
		}

		// One frame: Start once, FixedUpdate, Update, the coroutines, OnGUI, for every live and enabled behaviour.
		public static void Step()
		{
			Frame++;
			GUI.Drawn.Clear();
			foreach (MonoBehaviour behaviour in Live())
				if (!behaviour.Started && behaviour.enabled)
				{
					behaviour.Started = true;
					Call(behaviour, "Start");
				}
			Call("FixedUpdate");
			Call("Update");
			foreach (MonoBehaviour behaviour in Live())
			{
				foreach (Coroutine routine in behaviour.Routines.ToArray())
					if (!routine.Done && routine.Ready && behaviour.Alive)
						routine.Advance();
				behaviour.Routines.RemoveAll(routine => routine.Done);
			}
			Call("OnGUI");
		}

		static MonoBehaviour[] Live()
		{
			return Objects.Where(o => o.Alive && o.activeSelf).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour behaviour in Live())
				Call(behaviour, method);
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
			if (info != null && behaviour.enabled && behaviour.Alive && behaviour.gameObject.activeSelf)
				info.Invoke(behaviour, null);
		}
	}
}
