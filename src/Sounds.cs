/*
 * Holds the game's audio sources. Start puts this instance in Static, so MusicTimeOut and the
 * other users of Static need that Start to have run first.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Sounds : MonoBehaviour
{
	[NonSerialized] public static Sounds Static;
	public AudioSource PanicSwoosh = null, CuttingFlesh = null, Heartbeats = null, DoctorIntro = null, DoctorRun = null;
	public AudioSource Growl = null, JumpScareSound = null, Music = null, TensionSound = null, Sudden3 = null;

	public virtual void Start()
	{
		Static = this;
	}

	// The music stops and plays again after the given seconds.
	public static IEnumerator MusicTimeOut(float seconds)
	{
		Static.Music.Stop();
		yield return new WaitForSeconds(seconds);
		Static.Music.Play();
	}
}
