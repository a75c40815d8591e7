// Stand-in for Unity's AudioSource: no sound, Play prints the time and the object's name; not the engine.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		bool Playing;

		public bool isPlaying { get { return Playing && Alive; } }

		public void Play()
		{
			Playing = true;
			Console.WriteLine("{0,7:0.00}  sound: {1}", Time.time, gameObject.name);
		}

		public void Stop()
		{
			Playing = false;
		}
	}
}
