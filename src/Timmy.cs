using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

[Serializable]
public class Timmy : MonoBehaviour
{
	[NonSerialized] public static int Stage = 1;
	public Doctor DoctorScript = null;
	public VignetteAndChromaticAberration Vignette = null;
	public ParticleSystem DustStorm = null;
	public float BlinkTime = 0.5f;
	public float TurnAroundRange = 3f;
	public float CinematicTime = 1f;
	[NonSerialized] public bool Blinking = false;
	private float BlinkEnd;

	public virtual void Start()
	{
		Stage = 1;
	}

	public virtual void Update()
	{
		if (Blinking && Time.time >= BlinkEnd)
			Blinking = false;
		// In stage 1 the doctor turns around once the player walks up to him.
		if (Stage == 1 && Vector3.Distance(transform.position, DoctorScript.transform.position) < TurnAroundRange)
			DoctorScript.TurnAround = true;
	}

	// One blink: Blinking stays true for BlinkTime.
	public virtual void Blink_Helper()
	{
		Blinking = true;
		BlinkEnd = Time.time + BlinkTime;
	}

	public virtual void Blink_Stop()
	{
		Blinking = false;
	}

	// Turns the player to face the doctor over CinematicTime.
	public virtual IEnumerator CinematicLookAtDoctor()
	{
		Quaternion from = transform.rotation;
		Vector3 dir = DoctorScript.transform.position - transform.position;
		dir.y = 0;
		Quaternion to = Quaternion.LookRotation(dir);
		for (float t = 0; t < CinematicTime; t += Time.deltaTime)
		{
			transform.rotation = Quaternion.Slerp(from, to, t / CinematicTime);
			yield return null;
		}
		transform.rotation = to;
	}
}
