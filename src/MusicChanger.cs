using System;
using UnityEngine;

[Serializable]
public class MusicChanger : MonoBehaviour
{
	// Disabled in the scene until the intro enables it; then the game's music starts.
	public virtual void Start()
	{
		Sounds.Static.Music.Play();
	}
}
