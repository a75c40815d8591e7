/*
 * Checks the blink, the candle, an NGUI texture slot and the Util clamps; all but the Util test
 * run in a scene from Play.Begin.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void ABlinkLastsBlinkTimeAndBlinkStopEndsIt()
	{
		Timmy timmy = Play.Begin().TimmyScript;
		timmy.Blink_Helper();
		// The blink still holds 0.1 s before BlinkTime and is over 0.1 s after it.
		Play.Run(timmy.BlinkTime - 0.1f);
		Assert.True(timmy.Blinking);
		Play.Run(0.2f);
		Assert.False(timmy.Blinking);
		timmy.Blink_Helper();
		timmy.Blink_Stop();
		Assert.False(timmy.Blinking);
	}

	[Fact]
	public void TheCandleGoesOutAndLightsAgain()
	{
		Doctor doctor = Play.Begin();
		doctor.StartCoroutine(doctor.Candle.TurnOff());
		Play.Run(1);
		Assert.Equal(1, doctor.Candle.Dim);
		// Dim is 1 after one second and back to 0 after OutTime more.
		Play.Run(doctor.Candle.OutTime);
		Assert.Equal(0, doctor.Candle.Dim);
	}

	[Fact]
	public void AnNGUISlotFadesInAndOutAndIsFreed()
	{
		Play.Begin();
		NGUI.GUIFunctions[2] = new NGUITexture(2, new Rect(0, 0, 10, 10), 1, 1, 1, NGUI.StaticTextures[1]);
		// Alpha is about 0.5 at 0.5 s and at 2.5 s; by 3.5 s slot 2 is null.
		Play.Run(0.5f);
		Assert.Equal(0.5f, Play.Shown("Flash"), 1);
		Play.Run(2);
		Assert.Equal(0.5f, Play.Shown("Flash"), 1);
		Play.Run(1);
		Assert.Null(NGUI.GUIFunctions[2]);
	}

	[Fact]
	public void UtilAtMostCapsAndAtLeastFloors()
	{
		// AtMost keeps the smaller value, AtLeast the larger.
		Assert.Equal(1, Util.AtMost(1.5f, 1));
		Assert.Equal(0.5f, Util.AtMost(0.5f, 1));
		Assert.Equal(5, Util.AtLeast(2, 5));
		Assert.Equal(6, Util.AtLeast(6, 5));
	}
}
