using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Game : MonoBehaviour
{
	[NonSerialized] public static Game ThisGame;
	// The desktop build; false takes the mobile path.
	[NonSerialized] public static bool PC = true;
	[NonSerialized] public static bool Lost = false;
	[NonSerialized] public static int JumpScaresCnt = 0;

	public virtual void Start()
	{
		ThisGame = this;
		Lost = false;
		JumpScaresCnt = 0;
	}

	// The game is lost, which ends Doctor.PatternChanger, and the game-over screen fades in and stays.
	public virtual IEnumerator Lose()
	{
		Lost = true;
		NGUI.GUIFunctions[1] = new NGUITexture(1, new Rect(0, 0, Screen.width, Screen.height), 1f, float.PositiveInfinity, 0f, NGUI.StaticTextures[0]);
		yield break;
	}
}
