// Stand-in for Unity's Animator: it keeps what it is told, to be read; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// The state last played or triggered.
		public string State;
		public Dictionary<string, float> Floats = new Dictionary<string, float>();

		public void Play(string stateName)
		{
			State = stateName;
		}

		public void SetTrigger(string name)
		{
			State = name;
		}

		public void SetFloat(string name, float value)
		{
			Floats[name] = value;
		}
	}
}
