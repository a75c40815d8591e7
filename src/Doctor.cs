/*
 * Drives a pursuing enemy through a scripted intro and then a loop of behaviour patterns chosen at
 * random by weight. Start resets the shared static tuning and launches Scripted, which waits for
 * TurnAround, plays the intro run and, 120 seconds later, starts PatternChanger. PatternChanger
 * waits until no cooldown, sighting or scare is active, rolls a pattern and runs its coroutine.
 * Meanwhile FixedUpdate tests on each physics step whether the doctor is inside a camera's frustum
 * and unblocked, and starts JumpScare for pattern 1 or TensionScare for patterns 2 and 3. These
 * coroutines coordinate only through shared flags such as Pattern, Coolingdown, InJumpScare,
 * InTensionScare, MoveTo3_1 and In3_1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;

[Serializable]
public class Doctor : MonoBehaviour
{
	public Timmy TimmyScript = null;
	public CandleLight Candle = null;

	[NonSerialized] public bool TurnAround = false;
	public Animator DoctorAnim = null;
	public GameObject Safety = null;

	public Transform TimmyTR = null;
	public CharacterController character = null;
	public CharacterMotor characterMotor = null;
	public FirstPersonControl characterMobile = null;
	public Camera SpawnCamera = null;
	public MusicChanger MusicManager = null;
	/// <summary>
	/// -1 and 0 both make FixedUpdate skip all checks, 1 to 3 select a pattern, and JumpScare sets
	/// -100 after the losing scare so nothing restarts.
	/// </summary>
	[NonSerialized] public int Pattern = -1;
	public Vector3 PlayerHeight = new Vector3(0, 1.5f, 0);
	public Camera MainCamera = null, DoctorCamera = null;
	public Transform DoctorCameraTR = null;
	public Renderer DoctorRend = null;
	public Transform DoctorHead = null;
	public LayerMask Mask = new LayerMask();
	public bool DoctorVisible = false;
	public bool DoctorVisiblePhysics = false;
	/// <summary>
	/// DistToDoctorMax is the denominator of TensionT in pattern 2 and the charge, so TensionT = 1
	/// - DistToDoctor / DistToDoctorMax rises from about 0 toward 1 as the doctor closes in.
	/// </summary>
	[NonSerialized] public static float DistToDoctorMax, DistToDoctor;
	[NonSerialized] public static Vector3 DirToDoctor;
	[NonSerialized] public bool Coolingdown = false;
	[NonSerialized] public static float PatternChancesSum = 0;
	/// <summary>
	/// Start replaces these three arrays; in the shown code only PatternDurations[0], [1] and [3]
	/// and PatternUpdateTime[1] and [3] are read.
	/// </summary>
	[NonSerialized] public static float[] PatternChances = new float[]{ 0.5f, 0.8f, 0.95f, 0.7f };
	[NonSerialized] public static float[] PatternDurations = new float[]{ 7.5f, 15f, -1f, 20f };
	[NonSerialized] public static float[] PatternUpdateTime = new float[]{ -1f, 3f, -1f, 5f };

	[NonSerialized] public float MaxRange;
	[NonSerialized] public bool FirstEncounterPattern3 = false;
	[NonSerialized] public bool MoveTo3_1 = false;
	[NonSerialized] public bool In3_1 = false;
	[NonSerialized] public static bool InJumpScare = false;
	[NonSerialized] public bool InTensionScare = false;
	[NonSerialized] public bool InTensionResetting = false;
	/// <summary>
	/// Runs from 0 upward; it sets the vignette strength and splash alpha, and reaching 1 in
	/// TensionScare loses the game.
	/// </summary>
	[NonSerialized] public float TensionT = 0f;
	[NonSerialized] public bool JumpedHalf = false;
	[NonSerialized] public bool Tension_BlinkedHalf = false;

	private float LastVibrate;
	/// <summary>
	/// Upper limit for the splash overlay alpha: SplashTime = TensionT * 0.75, so full tension
	/// draws the splash at 75% opacity.
	/// </summary>
	private float SplashMaxValue = 0.75f;
	private float SplashTime = 0;
	[NonSerialized] public bool SplashTension = false;
	public Texture2D[] Splashes;

	// Use this for initialization
	public virtual void Start () 
	{
		// Statics keep their values across scene loads, so they are set back here before a new run
		// begins.
		DistToDoctorMax = 1024; DistToDoctor = 1024;
		DirToDoctor = Vector3.forward;
		// The weights do not need to add up to 1 because RollPattern scales its roll by their sum.
		PatternChances = new float[]{ 0.5f, 0.7f, 0.1f, 1.6f };
		PatternDurations = new float[]{ 7.5f, 15f, -1f, 20f };
		PatternUpdateTime = new float[]{ -1f, 1.5f, -1f, 2f };
		InJumpScare = false;

		// PatternChancesSum is static, so it is set anew before the weights are added; otherwise
		// each Start would add them on top of the previous total.
		PatternChancesSum = 0;
		foreach (float f in PatternChances)
			PatternChancesSum += f;

		StartCoroutine(Scripted());
	}

	public virtual IEnumerator Scripted ()
	{
		while (!TurnAround)
			yield return null;

		
		DoctorAnim.SetTrigger("Scripted_TurnAround");
		if (PlayerPrefs.GetInt("Quality") != 0)
			TimmyScript.DustStorm.gameObject.SetActive(true);
		Sounds.Static.PanicSwoosh.Play();
		// Yields until Timmy's cinematic coroutine has finished before the doctor is moved.
		yield return StartCoroutine(TimmyScript.CinematicLookAtDoctor());
		Destroy(Sounds.Static.CuttingFlesh.gameObject);
		Sounds.Static.Heartbeats.Play();
		yield return new WaitForSeconds(0.5f);
		TimmyScript.Blink_Helper();
		Sounds.Static.DoctorIntro.Play();
		// The teleport and the run animation below take effect half a BlinkTime after the blink
		// starts.
		yield return new WaitForSeconds(TimmyScript.BlinkTime * 0.5f);
		DoctorAnim.SetTrigger("Scripted_Run");
		transform.rotation = Quaternion.identity;
		Vector3 pos = transform.position;
		pos.x = -19.57f;
		pos.y = -0.65f;
		transform.position = pos;

		Sensivity.M[0].sensitivityX = Sensivity.Dazed[0];
		Sensivity.M[1].sensitivityY = Sensivity.Dazed[1];
		// For 5 seconds the doctor moves 6.5 units per second along its forward axis (about 32.5
		// units in total) while the vignette and aberration fade from 7 and 30 down to 0.
		for (float timer = 0; timer < 5; timer += Time.deltaTime)
		{
			transform.position += transform.forward * 6.5f * Time.deltaTime;
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = Mathf.Lerp(7, 0, timer / 5);
				TimmyScript.Vignette.chromaticAberration = Mathf.Lerp(30, 0, timer / 5);
			}
				
			yield return null;
		}
		// The loop stops before timer / 5 reaches exactly 1, so the effect is set to zero
		// explicitly here.
		if (TimmyScript.Vignette)
		{
			TimmyScript.Vignette.intensity = 0;
			TimmyScript.Vignette.chromaticAberration = 0;
		}
		if (Game.PC)
		{
			Sensivity.M[0].sensitivityX = Sensivity.Initial[0];
			Sensivity.M[1].sensitivityY = Sensivity.Initial[1];
		}

		Destroy(Safety);
		Timmy.Stage = 2;
		// Pattern 0 keeps FixedUpdate idle, and the 120-second wait below gives a quiet period
		// before the first roll.
		Pattern = 0;
		yield return new WaitForSeconds(1);
		ResetPos();
		Destroy(Sounds.Static.DoctorIntro.gameObject);
		MusicManager.enabled = true;
		yield return new WaitForSeconds(120);
		StartCoroutine("PatternChanger");
	}

	public virtual void FixedUpdate ()
	{
		// Both flags are cleared on every step, so they are true only when this step's test
		// passes; PatternChanger and the pattern coroutines read them.
		DoctorVisible = false;
		DoctorVisiblePhysics = false;
		if (Pattern <= 0)
			return;
		else
		{
			LookAtTimmy();
			Vector3 diff = DoctorHead.position - DoctorCameraTR.position;
			DistToDoctor = diff.magnitude;
			DirToDoctor = diff / DistToDoctor;
		}

		if (Pattern == 1)
		{
			// Pattern 1 tests against DoctorCamera, while patterns 2 and 3 test against
			// MainCamera.
			if (IsRenderedFrom(DoctorRend, DoctorCamera))
			{
				DoctorVisible = true;
				// The frustum test ignores occlusion, so a ray from the camera to the head that
				// hits anything in Mask means the doctor is hidden behind it.
				if (!Physics.Raycast(DoctorCameraTR.position, DirToDoctor, DistToDoctor, Mask.value))
				{
					DoctorVisiblePhysics = true;
					if (!InJumpScare)
						StartCoroutine(JumpScare());
				}
			}
		}
		else if (Pattern == 2 || Pattern == 3)
		{
			if (IsRenderedFrom(DoctorRend, MainCamera))
			{
				DoctorVisible = true;
				if (!Physics.Raycast(DoctorCameraTR.position, DirToDoctor, DistToDoctor, Mask.value))
				{
					DoctorVisiblePhysics = true;
					if (!InTensionScare)
						StartCoroutine(TensionScare());
				}
			}
		}

		// Being seen within 2 units during pattern 3 loses the game, and Pattern -1 stops any
		// further checks.
		if (Pattern == 3 && DoctorVisiblePhysics && DistToDoctor < 2)
		{
			StartCoroutine(Game.ThisGame.Lose());
			Pattern = -1;
		}
	}

	public virtual IEnumerator Cooldown() 
	{
		// If a cooldown is already running, this returns at once without touching Pattern or the
		// position, so overlapping calls never extend the timer.
		if (!Coolingdown)
		{
			Coolingdown = true;
			Pattern = 0;
			ResetPos();
			yield return new WaitForSeconds(100);
			Coolingdown = false;
		}
	}

	public virtual IEnumerator Cooldown(float t) 
	{
		if (!Coolingdown)
		{
			Coolingdown = true;
			Pattern = 0;
			ResetPos();
			yield return new WaitForSeconds(t);
			Coolingdown = false;
		}
	}

	public virtual IEnumerator PatternChanger()
	{
		while (!Game.Lost)
		{
			// A new roll happens only when no cooldown, direct sighting or scare is active.
			while (Coolingdown || DoctorVisiblePhysics || InJumpScare || InTensionScare)
				yield return null;

			Pattern = RollPattern();

			if (Pattern == 0)
				yield return StartCoroutine(Cooldown(PatternDurations[0]));
			else
			{
				if (Pattern == 2)
				{
					// Pattern 2 waits for Timmy to blink so that the doctor appears during the
					// blink; if a cooldown started during the wait, the loop goes back and rolls
					// again.
					while (!TimmyScript.Blinking)
						yield return null;

					if (Coolingdown)
						continue;

					yield return StartCoroutine(Pattern2());
				}
				else if (Pattern == 1)
					yield return StartCoroutine(Pattern1());
				else if (Pattern == 3)
					yield return StartCoroutine(Pattern3());
				
				// One frame passes here, so a pattern that ends at once does not make the loop
				// roll again within the same frame.
				yield return null;
			}
		}
	}

	public virtual int RollPattern()
	{
		// Range(0, PatternChancesSum) picks a point on the summed weights; with the Start values
		// 0.5, 0.7, 0.1 and 1.6 (sum 2.9), a roll of 1.0 falls in pattern 1's span 0.5 to 1.2.
		float RNG = UnityEngine.Random.Range(0, PatternChancesSum), Min = 0;
		for (int i = 0; i < PatternChances.Length; i++)
		{
			if (RNG > Min && RNG < Min + PatternChances[i])
				return i;

			Min += PatternChances[i];
		}
		// Because both comparisons are strict, a roll that lands exactly on a boundary, including
		// 0, falls through to this line; a roll of 0 gives pattern 3.
		return PatternChances.Length - 1;
	}

	public virtual IEnumerator Pattern1()
	{
		RaycastHit DoctorRay;
		float t = 0;

		DoctorAnim.Play("Idle");
		// With the Start values (1.5 s updates, 15 s duration), the last move happens while t is
		// below 13.5.
		while (t + PatternUpdateTime[1] < PatternDurations[1])
		{
			// Time spent in sight still counts toward the duration, but the doctor does not move
			// while it is seen.
			while (DoctorVisible)
			{
				t += Time.deltaTime;
				yield return null;
			}

			if (Coolingdown || Pattern != 1 || InJumpScare)
				yield break;

			// The integer Range gives 0 or 1, so the viewport x is 5 or -4, a point far to the
			// right or left of the spawn camera at depth 10.
			Vector3 v3Pos = SpawnCamera.ViewportToWorldPoint(new Vector3(5 - 9 * UnityEngine.Random.Range(0, 2), 0.5f, 10));
			Vector3 dir = v3Pos - TimmyTR.position;
			dir.y = 0;
			dir = dir.normalized;

			float SpawnDist = 3;
			if (Physics.Raycast(DoctorCameraTR.position, dir, out DoctorRay, SpawnDist, Mask.value))
			{
				// If a wall is closer than 2 units the pattern ends without cleanup, and
				// PatternChanger rolls again.
				if (DoctorRay.distance < 2)
					yield break;
				// PlayerHeight is subtracted so the doctor stands on the ground below camera
				// height rather than floating at eye level.
				transform.position = DoctorCameraTR.position + dir * DoctorRay.distance - PlayerHeight;
			}
			else
				transform.position = DoctorCameraTR.position + dir * SpawnDist - PlayerHeight;

			yield return new WaitForSeconds(PatternUpdateTime[1]);
			t += PatternUpdateTime[1];
		}
		Pattern = 0;
		ResetPos();
	}

	public virtual IEnumerator Pattern2()
	{
		RaycastHit DoctorRay;
		if (Physics.Raycast(DoctorCameraTR.position, TimmyTR.forward, out DoctorRay, 15, Mask.value))
		{
			// A wall closer than 10 units ahead ends the pattern; otherwise the doctor is placed
			// at the wall or 15 units ahead.
			if (DoctorRay.distance < 10)
				yield break;
			transform.position = DoctorCameraTR.position + TimmyTR.forward * DoctorRay.distance - PlayerHeight;
			DistToDoctorMax = DoctorRay.distance;
		}
		else
		{
			transform.position = DoctorCameraTR.position + TimmyTR.forward * 15 - PlayerHeight;
			DistToDoctorMax = 15;
		}
		NGUI.GUIFunctions[3] = new NGUITextScroll(3, NGUI.CenterRes(new Rect(-50, -100, 100, 100)), 0.25f, 2, 0, 1.5f, NGUI.StaticColors[0], "Run", -20, 0);

		DoctorVisible = true;
		DoctorAnim.Play("Run");
		Sounds.Static.DoctorRun.Play();
		Vector3 LastMove = TimmyTR.position;
		bool PlayedGrowl = false;
		// The chase continues while the doctor is seen or until Timmy has moved 4 units from where
		// he started; it ends only when both conditions are false.
		while (DoctorVisible || Vector3.Distance(LastMove, TimmyTR.position) < 4)
		{
			// The flattened distance replaces FixedUpdate's 3D value, so that height differences
			// do not affect the growl and catch distances.
			Vector3 diff = DoctorHead.position - DoctorCameraTR.position;
			diff.y = 0;
			DistToDoctor = diff.magnitude;
			DirToDoctor = diff / DistToDoctor;
			// The doctor moves 6 units per second straight toward the camera.
			transform.position += -DirToDoctor * 6 * Time.deltaTime;
			if (DistToDoctor < 2 && PlayedGrowl == false)
			{
				Sounds.Static.Growl.Play();
				PlayedGrowl = true;
			}

			if (DistToDoctor < 1)
			{
				Sounds.Static.DoctorRun.Stop();
				StartCoroutine(Game.ThisGame.Lose());
				yield break;
			}
			yield return null;
		}
		Sounds.Static.DoctorRun.Stop();
		StartCoroutine(Cooldown());
	}

	public virtual IEnumerator Pattern3 ()
	{
		RaycastHit DoctorRay;
		float t = 0;

		TensionT = 0;
		JumpedHalf = false;
		Tension_BlinkedHalf = false;
		DoctorAnim.Play("Idle");
		// With a Candle.Dim of 0 the range is 8, and with 1 it is 15.
		MaxRange = Mathf.Lerp(8f, 15f, Candle.Dim);
		FirstEncounterPattern3 = true;
		while (t + PatternUpdateTime[3] < PatternDurations[3])
		{
			if (MoveTo3_1)
				break;

			while (DoctorVisiblePhysics || InTensionScare)
			{
				t += Time.deltaTime;
				if (MoveTo3_1)
					break;

				yield return null;
			}

			if (Coolingdown || Pattern != 3)
				yield break;

			// The integer Range gives a viewport x of 1.5 or -0.5, a point just off the right or
			// left edge of the screen.
			Vector3 v3Pos = SpawnCamera.ViewportToWorldPoint(new Vector3(1.5f - 2 * UnityEngine.Random.Range(0, 2), 0.5f, 10));
			Vector3 dir = v3Pos - TimmyTR.position;
			dir.y = 0;
			dir = dir.normalized;

			// Each move picks a range between 5 and MaxRange and then lowers MaxRange to it, so
			// the doctor gets closer over time; for example 12, then somewhere in 5 to 12.
			float SpawnRange = UnityEngine.Random.Range(5f, MaxRange);
			MaxRange = SpawnRange;
			if (Physics.Raycast(DoctorCameraTR.position, dir, out DoctorRay, SpawnRange, Mask.value))
			{
				// A wall closer than 5 units means the move is tried again on the next frame.
				if (DoctorRay.distance < 5)
				{
					yield return null;
					t += Time.deltaTime;
					continue;
				}
				transform.position = DoctorCameraTR.position + dir * DoctorRay.distance - PlayerHeight;
			}
			else
				transform.position = DoctorCameraTR.position + dir * SpawnRange - PlayerHeight;

			DirToDoctor = dir;

			for (float tempT = 0; tempT < PatternUpdateTime[3]; tempT += Time.deltaTime)
			{
				// Once the doctor is within 4 units and not seen, setting tempT to 1024 ends the
				// 2-second wait early.
				if (DistToDoctor < 4 && !DoctorVisiblePhysics && !InTensionScare)
				{
					yield return null;
					tempT = 1024;
				}
				yield return null;
				t += Time.deltaTime;
			}

			while (DoctorVisiblePhysics || InTensionScare)
			{
				t += Time.deltaTime;
				if (MoveTo3_1)
					break;

				yield return null;
			}
			
		}

		// A charge started by TensionScare has to finish before the pattern goes back to idle.
		while (In3_1 || MoveTo3_1)
			yield return null;

		Pattern = 0;
		ResetPos();
	}

	public virtual IEnumerator Pattern3_1()
	{
		In3_1 = true;
		NGUI.GUIFunctions[3] = new NGUITextScroll(3, NGUI.CenterRes(new Rect(-50, -100, 100, 100)), 0.25f, 2, 0, 1.5f, NGUI.StaticColors[0], "Run", -20, 0);

		DoctorVisible = true;
		DoctorAnim.Play("RunBlend");
		float t = 0;
		Sounds.Static.DoctorRun.Play();
		Vector3 LastMove = TimmyTR.position;
		bool PlayedGrowl = false;
		// The charge continues until the doctor is out of sight and Timmy has moved 15 units from
		// his starting point.
		while (DoctorVisible || Vector3.Distance(LastMove, TimmyTR.position) < 15)
		{
			TensionT = 1 - DistToDoctor / DistToDoctorMax;
			Vector3 diff = DoctorHead.position - DoctorCameraTR.position;
			diff.y = 0;
			DistToDoctor = diff.magnitude;
			DirToDoctor = diff / DistToDoctor;
			// Speed is 4 * t, so it grows from 0 to 4 units per second over the first second.
			transform.position += -DirToDoctor * 4 * t * Time.deltaTime;
			if (t < 1)
			{
				DoctorAnim.SetFloat("Blend", t);
				// t stops the growth of both Blend and speed once it reaches 1.
				t = Util.AtMost(t + Time.deltaTime, 1);
			}
			if (DistToDoctor < 3 && PlayedGrowl == false)
			{
				Sounds.Static.Growl.Play();
				PlayedGrowl = true;
			}
			if (DistToDoctor < 1)
			{
				Sounds.Static.DoctorRun.Stop();
				StartCoroutine(Game.ThisGame.Lose());
				yield break;
			}
			yield return null;
		}

		if (!Sounds.Static.Heartbeats.isPlaying)
			Sounds.Static.Heartbeats.Play();

		InTensionScare = false;
		StartCoroutine("TensionScare_Reset", SplashMaxValue);
		t = 0;
		float initialVolume = Sounds.Static.DoctorRun.volume;
		// Since t grows at half the frame time, the run sound fades out over 2 seconds; afterward
		// the volume is set back so the next Play starts at full volume.
		while (t < 1)
		{
			Sounds.Static.DoctorRun.volume = initialVolume * (1 - t);
			t = Util.AtMost(t + Time.deltaTime * 0.5f, 1);
			yield return null;
		}
		Sounds.Static.DoctorRun.Stop();
		Sounds.Static.DoctorRun.volume = initialVolume;
		StartCoroutine(Cooldown());
		DoctorAnim.Play("Idle");
		In3_1 = false;
		yield return null;
	}

	public virtual IEnumerator JumpScare()
	{
		InJumpScare = true;
		Game.JumpScaresCnt ++;

		//for effect
		if (Game.PC)
		{
			Sensivity.M[0].sensitivityX = Sensivity.Dazed[0];
			Sensivity.M[1].sensitivityY = Sensivity.Dazed[1];
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = 7f;
				TimmyScript.Vignette.chromaticAberration = 40f;
			}
		}

		yield return new WaitForSeconds(0.3f);

		// The second jump scare of the game loses the game instead of knocking Timmy back.
		if (Game.JumpScaresCnt == 2)
		{
			StartCoroutine(Game.ThisGame.Lose());
			Pattern = -100;
			yield break;
		}
		//pushing timmy away
		if (Game.PC)
			characterMotor.SetVelocity(-12.5f * TimmyTR.forward);
		else
			characterMobile.KnockBackVelocity += -12.5f * TimmyTR.forward;
		TimmyScript.Blink_Stop();
		Sounds.Static.JumpScareSound.Play();

		//flash
		NGUI.GUIFunctions[0] = new NGUITexture(0, new Rect(0, 0, Screen.width, Screen.height), 0.5f, 4f, 0.5f, NGUI.StaticTextures[1]);
		yield return new WaitForSeconds(0.5f);

		TimmyScript.Blink_Helper();
		StartCoroutine(Sounds.MusicTimeOut(30));
		Sounds.Static.Heartbeats.Play();
		yield return new WaitForSeconds(0.35f);
		// The flag is cleared before the 10-second wait, so PatternChanger can resume while the
		// dazed look still lasts.
		InJumpScare = false;
		StartCoroutine(Cooldown());
		StartCoroutine(Candle.TurnOff());

		yield return new WaitForSeconds(10);
		if (Game.PC)
		{
			Sensivity.M[0].sensitivityX = Sensivity.Initial[0];
			Sensivity.M[1].sensitivityY = Sensivity.Initial[1];
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = 0;
				TimmyScript.Vignette.chromaticAberration = 0;
			}
		}
	}

	public virtual IEnumerator TensionScare()
	{
		// A fade that is still running is stopped first, so it cannot lower the values this scare
		// is about to raise.
		if (InTensionResetting)
			TensionScare_ForceReset();

		InTensionScare = true;
		StartCoroutine(Candle.TurnOff());
		if (Pattern == 3)
			MaxRange = Util.AtLeast(MaxRange - 3, 5);
		Sensivity.M[0].sensitivityX = Sensivity.Dazed[0];
		Sensivity.M[1].sensitivityY = Sensivity.Dazed[1];

		SplashTension = true;
		Sounds.Static.Music.Stop();
		Sounds.Static.TensionSound.volume = 1;
		Sounds.Static.TensionSound.Play();
		if (Time.time - LastVibrate > 10)
			LastVibrate = Time.time;

		if (Pattern == 2)
			TensionT = 0;
		bool FirstLoop = true;
		while (DoctorVisiblePhysics)
		{

			if (Pattern == 2)
				TensionT = 1 - DistToDoctor / DistToDoctorMax;


			else if (Pattern == 3)
			{
				// During continuous sight, TensionT rises by 0.35 per second, so it takes about
				// 2.9 seconds to go from 0 to 1.
				TensionT += Time.deltaTime * 0.35f;
				if (IsRenderedFrom(DoctorRend, DoctorCamera))
				{
					if (FirstEncounterPattern3)
					{
						Sounds.Static.Sudden3.Play();
						FirstEncounterPattern3 = false;
					}
						
					if (!In3_1)
					{
						// Only on the first loop of a sighting is there a chance to switch to a
						// charge: 70% beyond 6 units, 40% between 4 and 6 units, and none closer
						// than that.
						if (FirstLoop)
						{
							if ((DistToDoctor > 6 && UnityEngine.Random.value < 0.7f) || ((DistToDoctor <= 6 && DistToDoctor > 4) && UnityEngine.Random.value < 0.4f))
							{
								MoveTo3_1 = true;
								break;
							}
							else
								FirstLoop = false;
						}
					}
				}
				// The blink happens only once, when TensionT passes 0.375.
				if (!Tension_BlinkedHalf && TensionT > 0.25f * 1.5f)
				{
					TimmyScript.Blink_Helper();
					Tension_BlinkedHalf = true;
				}
				// Past 0.5 the doctor jumps to 3 units in front of the camera, sunk by 0.55 units,
				// and tension jumps by 0.2 (for example from 0.51 to 0.71).
				if (!JumpedHalf && TensionT > 0.5f)
				{
					Vector3 TempDir = DirToDoctor;
					TempDir.y = 0;
					transform.position = DoctorCameraTR.position + TempDir * 3 - PlayerHeight + new Vector3(0, -0.55f, 0);
					TensionT += 0.2f;
					JumpedHalf = true;
				}
			}
			SplashTime = TensionT * SplashMaxValue;
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = Mathf.Lerp(0, 7, TensionT);
				TimmyScript.Vignette.chromaticAberration = Mathf.Lerp(0, 30, TensionT);
			}
			if (TensionT >= 1)
			{
				StartCoroutine(Game.ThisGame.Lose());
				yield break;
			}
			yield return null;
		}
		// In the charge case InTensionScare stays true until Pattern3_1 clears it, which keeps
		// PatternChanger and FixedUpdate from starting another scare.
		if (MoveTo3_1)
		{
			MoveTo3_1 = false;
			yield return StartCoroutine(Pattern3_1());
		}
		else
		{
			if (!Sounds.Static.Heartbeats.isPlaying)
				Sounds.Static.Heartbeats.Play();

			InTensionScare = false;
			StartCoroutine("TensionScare_Reset", SplashMaxValue);
		}
	}

	/// <summary>
	/// Tension drops by 0.2 per second, so a TensionT of 0.5 fades out in 2.5 seconds; if TensionT
	/// is already 0 only the final restores run.
	/// </summary>
	public virtual IEnumerator TensionScare_Reset(float SplashMaxValue)
	{
		InTensionResetting = true;
		float initialVolume = Sounds.Static.TensionSound.volume;
		float initialTensionT = TensionT;
		while (TensionT > 0)
		{
			TensionT -= Time.deltaTime * 0.2f;
			SplashTime = TensionT * SplashMaxValue;
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = Mathf.Lerp(0, 7, TensionT);
				TimmyScript.Vignette.chromaticAberration = Mathf.Lerp(0, 30, TensionT);
			}

			// deltaT goes from 1 to 0, moving the volume to 0 and the sensitivity from dazed back
			// to its initial value.
			float deltaT = TensionT / initialTensionT;
			Sounds.Static.TensionSound.volume = Mathf.Lerp(initialVolume, 0, 1 - deltaT);
			Sensivity.M[0].sensitivityX = Mathf.Lerp(Sensivity.Dazed[0], Sensivity.Initial[0], 1 - deltaT);
			Sensivity.M[1].sensitivityY = Mathf.Lerp(Sensivity.Dazed[1], Sensivity.Initial[1], 1 - deltaT);
			yield return null;
		}
		JumpedHalf = false;
		Tension_BlinkedHalf = false;
		Sounds.Static.TensionSound.Stop();
		StartCoroutine(Sounds.MusicTimeOut(10));
		Sensivity.M[0].sensitivityX = Sensivity.Initial[0];
		Sensivity.M[1].sensitivityY = Sensivity.Initial[1];
		SplashTension = false;
		InTensionResetting = false;
	}

	public virtual void TensionScare_ForceReset ()
	{
		// StopCoroutine by name only stops coroutines started by name, which is why
		// TensionScare_Reset is always started with a string.
		StopCoroutine("TensionScare_Reset");
		InTensionResetting = false;
		if (Game.PC)
		{
			Sensivity.M[0].sensitivityX = Sensivity.Initial[0];
			Sensivity.M[1].sensitivityY = Sensivity.Initial[1];
			if (TimmyScript.Vignette)
			{
				TimmyScript.Vignette.intensity = 0;
				TimmyScript.Vignette.chromaticAberration = 0;
			}
		}
	}

	public virtual void OnGUI()
	{
		if (SplashTension)
		{
			// Alpha is set back to 1 after drawing, so the GUI drawn afterward is not see-through.
			Color c = GUI.color;
			c.a = SplashTime;
			GUI.color = c;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Splashes[0]);
			c.a = 1;
			GUI.color = c;
		}
	}

	public virtual void Spawn(Vector3 dir) {}

	public virtual void ResetPos()
	{
		// The far-off position keeps the doctor out of every camera frustum, so the visibility
		// tests fail while it is parked.
		transform.position = new Vector3(-10000, 0, -10000);
	}

	public virtual void LookAtTimmy()
	{
		Vector3 relativePos = TimmyTR.position - transform.position;
		// Removing the height difference limits the rotation to turning around the vertical axis.
		relativePos.y = 0;
		transform.rotation = Quaternion.LookRotation(relativePos);
	}

	/// <summary>
	/// Returns true whenever the renderer's world bounds box meets the camera frustum, even if
	/// something blocks the view; callers add a raycast for that.
	/// </summary>
	public static bool IsRenderedFrom(Renderer renderer, Camera camera)
	{
		var planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
