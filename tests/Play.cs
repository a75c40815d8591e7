using System;
using UnityEngine;
using Xunit;

// The tests share the game's statics, so they run one at a time, each in a scene built anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// The scene after its first frame, with the intro's stage 1 over.
	public static Doctor Begin()
	{
		Doctor doctor = Program.Begin();
		Engine.Step();
		Timmy.Stage = 2;
		return doctor;
	}

	public static void Run(float seconds)
	{
		Program.Move(FormattableString.Invariant($"wait {seconds}"));
	}

	// Sets the doctor on the ground the given units ahead of the player and turns the player to him.
	public static void Meet(Doctor doctor, int pattern, float distance)
	{
		doctor.Pattern = pattern;
		doctor.transform.position = doctor.TimmyTR.position + doctor.TimmyTR.forward * distance;
		Face(doctor);
	}

	public static void Face(Doctor doctor)
	{
		Vector3 dir = doctor.transform.position - doctor.TimmyTR.position;
		dir.y = 0;
		doctor.TimmyTR.rotation = Quaternion.LookRotation(dir);
	}

	public static float Shown(string name)
	{
		foreach (GUI.Draw draw in GUI.Drawn)
			if ((draw.Content as UnityEngine.Object)?.name == name || draw.Content as string == name)
				return draw.Color.a;
		return -1;
	}
}
