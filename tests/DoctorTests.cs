/*
 * Drives the Doctor through the game's text moves: each test builds a scene, sets a pattern or
 * position directly, advances time with Play.Run or Program.Move, then asserts on the doctor's
 * fields, the Game, Sensivity and Sounds statics, and the alpha that Play.Shown finds drawn.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DoctorTests
{
	[Fact]
	public void TheIntroTurnsTheDoctorAroundThenStartsTheMusicAndThePatterns()
	{
		PlayerPrefs.SetInt("Quality", 1);
		// Program.Begin rather than Play.Begin, so the intro's stage 1 is not skipped and no first
		// frame has run yet.
		Doctor doctor = Program.Begin();
		Program.Move("walk 1");
		Assert.False(doctor.TurnAround);
		Program.Move("walk 2");
		Assert.True(doctor.TurnAround);
		// Two seconds into the intro the dust storm is on, the vignette is between 1 and 7 and
		// look sensitivity is at its dazed value.
		Play.Run(2);
		Assert.True(doctor.TimmyScript.DustStorm.gameObject.activeSelf);
		Assert.InRange(doctor.TimmyScript.Vignette.intensity, 1, 7);
		Assert.Equal(Sensivity.Dazed[0], Sensivity.M[0].sensitivityX);
		// Six seconds later stage 2 has begun, the doctor is parked at x = -10000, and the
		// vignette, sensitivity and music are back to normal.
		Play.Run(6);
		Assert.False(doctor.Safety);
		Assert.Equal(2, Timmy.Stage);
		Assert.Equal(-10000, doctor.transform.position.x);
		Assert.Equal(0, doctor.TimmyScript.Vignette.intensity);
		Assert.Equal(Sensivity.Initial[0], Sensivity.M[0].sensitivityX);
		Assert.True(Sounds.Static.Music.isPlaying);
		// After 118 more seconds no pattern has started; two more seconds give a pattern above 0
		// or a cooldown.
		Play.Run(118);
		Assert.Equal(0, doctor.Pattern);
		Play.Run(2);
		Assert.True(doctor.Pattern > 0 || doctor.Coolingdown);
	}

	[Fact]
	public void RollPatternKeepsItsWeightsWhenTheGameStartsAgain()
	{
		// Starting twice checks that a restart does not change the weights.
		Play.Begin();
		Doctor doctor = Play.Begin();
		UnityEngine.Random.InitState(1);
		int[] counts = new int[4];
		for (int i = 0; i < 20000; i++)
			counts[doctor.RollPattern()]++;
		// The weights sum to 2.9, so each pattern should come up weight / 2.9 of the time, for
		// pattern 3 1.6 / 2.9 ≈ 0.552, within 0.015 over 20000 seeded rolls.
		float[] weights = { 0.5f, 0.7f, 0.1f, 1.6f };
		for (int i = 0; i < 4; i++)
			Assert.InRange(counts[i] / 20000f, weights[i] / 2.9f - 0.015f, weights[i] / 2.9f + 0.015f);
	}

	[Fact]
	public void NoPatternIsRolledDuringAScareAndACooldownIsNotDoubled()
	{
		Doctor doctor = Play.Begin();
		doctor.StartCoroutine(doctor.Cooldown(1));
		// The second cooldown must not extend the first, so 1.1 seconds ends both.
		doctor.StartCoroutine(doctor.Cooldown(5));
		Play.Run(1.1f);
		Assert.False(doctor.Coolingdown);
		doctor.Pattern = -1;
		doctor.InTensionScare = true;
		// While a tension scare runs, the changer leaves Pattern at -1; within 0.1 s of it ending
		// a pattern is chosen.
		doctor.StartCoroutine("PatternChanger");
		Play.Run(1);
		Assert.Equal(-1, doctor.Pattern);
		doctor.InTensionScare = false;
		Play.Run(0.1f);
		Assert.NotEqual(-1, doctor.Pattern);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SeenInPattern1TheDoctorJumpScaresAndKnocksThePlayerBack(bool pc)
	{
		Doctor doctor = Play.Begin();
		Game.PC = pc;
		// Game.PC is a shared static, so it is set back to true even if an assertion fails.
		try
		{
			Vector3 start = doctor.TimmyTR.position;
			doctor.Pattern = 1;
			doctor.StartCoroutine(doctor.Pattern1());
			// Pattern 1 places the doctor 3 units from the player, to 3 decimals.
			Assert.Equal(3, Vector3.Distance(doctor.transform.position, start), 3);
			Play.Face(doctor);
			Play.Run(2);
			Assert.Equal(1, Game.JumpScaresCnt);
			// The player has been knocked more than 1 unit from the start, and the flash is drawn
			// at full alpha.
			Assert.True(Vector3.Distance(doctor.TimmyTR.position, start) > 1);
			Assert.Equal(1, Play.Shown("Flash"));
			Assert.Equal(1, doctor.Candle.Dim);
			Assert.True(doctor.Coolingdown);
			Assert.Equal(-10000, doctor.transform.position.x);
			Assert.False(Sounds.Static.Music.isPlaying);
			Play.Run(30);
			Assert.True(Sounds.Static.Music.isPlaying);
		}
		finally
		{
			Game.PC = true;
		}
	}

	[Fact]
	public void TheSecondJumpScareLosesTheGame()
	{
		Doctor doctor = Play.Begin();
		// One jump scare is already counted, so this one ends the game and sets Pattern to -100.
		Game.JumpScaresCnt = 1;
		Play.Meet(doctor, 1, 3);
		Play.Run(1);
		Assert.True(Game.Lost);
		Assert.Equal(-100, doctor.Pattern);
		Assert.True(Play.Shown("GameOver") > 0);
	}

	[Fact]
	public void Pattern2ChargesFromInFrontAndReachingThePlayerLoses()
	{
		Doctor doctor = Play.Begin();
		doctor.Pattern = 2;
		doctor.StartCoroutine(doctor.Pattern2());
		Assert.Equal(15, Doctor.DistToDoctorMax);
		// Within 0.2 s the "Run" prompt is drawn, and by 2.5 s the charge has reached the player.
		Play.Run(0.2f);
		Assert.True(Play.Shown("Run") > 0);
		Play.Run(2.3f);
		Assert.True(Game.Lost);
	}

	[Fact]
	public void Pattern2StopsOnceOutOfViewAndFourUnitsAway()
	{
		Doctor doctor = Play.Begin();
		doctor.Pattern = 2;
		doctor.StartCoroutine(doctor.Pattern2());
		// Turning away and walking 4.2 units ends the charge in a cooldown without a loss.
		Program.Move("turn 180");
		Program.Move("walk 4.2");
		Assert.True(doctor.Coolingdown);
		Assert.False(Game.Lost);
	}

	[Fact]
	public void AWallTooNearKeepsTheDoctorFromAppearingInEachPattern()
	{
		Doctor doctor = Play.Begin();
		Vector3 at = doctor.TimmyTR.position;
		// Walls 1.5 units to either side and 5 units along z block every pattern, so the doctor
		// stays parked after a second.
		Scene.Wall(at + new Vector3(1.5f, 0, 0), new Vector3(1, 6, 4));
		Scene.Wall(at + new Vector3(-1.5f, 0, 0), new Vector3(1, 6, 4));
		Scene.Wall(at + new Vector3(0, 0, 5), new Vector3(6, 6, 1));
		doctor.ResetPos();
		doctor.Pattern = 1;
		doctor.StartCoroutine(doctor.Pattern1());
		doctor.Pattern = 2;
		doctor.StartCoroutine(doctor.Pattern2());
		doctor.Pattern = 3;
		doctor.StartCoroutine(doctor.Pattern3());
		Play.Run(1);
		Assert.Equal(-10000, doctor.transform.position.x);
	}

	[Fact]
	public void Pattern3AppearsJustOutOfViewAndSeenWithin2UnitsLoses()
	{
		Doctor doctor = Play.Begin();
		doctor.Pattern = 3;
		doctor.StartCoroutine(doctor.Pattern3());
		float distance = Vector3.Distance(doctor.transform.position, doctor.TimmyTR.position);
		// Pattern 3 puts the doctor 5 to 8 units off, at MaxRange, outside the main camera's view.
		Assert.InRange(distance, 5, 8);
		Assert.Equal(distance, doctor.MaxRange, 3);
		Assert.False(Doctor.IsRenderedFrom(doctor.DoctorRend, doctor.MainCamera));
		// Meeting him closer than 2 units ends the game within 0.1 s and sets Pattern to -1.
		Play.Meet(doctor, 3, 1.8f);
		Play.Run(0.1f);
		Assert.True(Game.Lost);
		Assert.Equal(-1, doctor.Pattern);
	}

	[Fact]
	public void SeenFarOffInPattern3TheDoctorMayChargeAndReachingThePlayerLoses()
	{
		Doctor doctor = Play.Begin();
		// The seed makes the choice to charge repeatable, so In3_1 is set.
		UnityEngine.Random.InitState(1);
		Play.Meet(doctor, 3, 7);
		Play.Run(0.1f);
		Assert.True(doctor.In3_1);
		Play.Run(3);
		Assert.True(Game.Lost);
	}

	[Fact]
	public void TensionRisesWhileSeenAndDrainsOnceOutOfSight()
	{
		Doctor doctor = Play.Begin();
		Play.Meet(doctor, 3, 3.5f);
		Play.Run(1);
		// One second in sight gives tension near 0.35, and the splash is drawn at 0.75 of it,
		// about 0.26.
		Assert.Equal(0.35f, doctor.TensionT, 1);
		Assert.Equal(doctor.TensionT * 0.75f, Play.Shown("Splash"), 3);
		Assert.Equal(Sensivity.Dazed[0], Sensivity.M[0].sensitivityX);
		Assert.True(Sounds.Static.TensionSound.isPlaying);
		Program.Move("turn 180");
		Play.Run(2);
		// Two seconds out of sight remove the splash (-1) and restore sensitivity; music resumes
		// only after 10 more seconds.
		Assert.Equal(-1, Play.Shown("Splash"));
		Assert.Equal(Sensivity.Initial[0], Sensivity.M[0].sensitivityX);
		Assert.False(Sounds.Static.Music.isPlaying);
		Play.Run(10);
		Assert.True(Sounds.Static.Music.isPlaying);
	}

	[Fact]
	public void HeldInSightTheDoctorJumpsCloserOnThePlayersLevelAndTension1Loses()
	{
		Doctor doctor = Play.Begin();
		// The test runs with no vignette at all.
		doctor.TimmyScript.Vignette = null;
		Play.Meet(doctor, 3, 3.5f);
		// Raised 1 unit, the doctor comes down to y = -0.55 on his jump after the blink.
		doctor.transform.position += new Vector3(0, 1, 0);
		Play.Run(1.2f);
		Assert.True(doctor.TimmyScript.Blinking);
		Play.Run(0.3f);
		Assert.Equal(-0.55f, doctor.transform.position.y, 3);
		Play.Run(1);
		Assert.True(Game.Lost);
	}

	[Fact]
	public void IsRenderedFromTestsTheBoundsAgainstTheFrustum()
	{
		Doctor doctor = Play.Begin();
		Assert.True(Doctor.IsRenderedFrom(doctor.DoctorRend, doctor.MainCamera));
		// Offset (5, 0, 3.5) he is out of the main camera's view but inside the doctor camera's; 5
		// units back along z he is outside both.
		doctor.transform.position = doctor.TimmyTR.position + new Vector3(5, 0, 3.5f);
		Assert.False(Doctor.IsRenderedFrom(doctor.DoctorRend, doctor.MainCamera));
		Assert.True(Doctor.IsRenderedFrom(doctor.DoctorRend, doctor.DoctorCamera));
		doctor.transform.position = doctor.TimmyTR.position - new Vector3(0, 0, 5);
		Assert.False(Doctor.IsRenderedFrom(doctor.DoctorRend, doctor.DoctorCamera));
	}

	[Fact]
	public void TheStartPlaysTheMovesAndPrintsWhatHappens()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// "fly" is not a known move, so it is echoed as unreadable while the other moves still
		// run.
		Console.SetIn(new StringReader("walk 3\nfly\nwait 8\n"));
		Program.Main(new string[]{ "1" });
		Assert.Contains("sound: PanicSwoosh", output.ToString());
		Assert.Contains("cannot read: fly", output.ToString());
		Assert.Contains("doctor: pattern 0", output.ToString());
	}
}
