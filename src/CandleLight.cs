using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CandleLight : MonoBehaviour
{
	// 0 while the flame burns, 1 when it is out.
	[NonSerialized] public float Dim = 0;
	public float OutTime = 5f;
	private float LightAgainAt;

	// The flame goes out and lights again OutTime after the last call.
	public virtual IEnumerator TurnOff()
	{
		LightAgainAt = Time.time + OutTime;
		while (Time.time < LightAgainAt)
		{
			Dim = Util.AtMost(Dim + Time.deltaTime * 4, 1);
			yield return null;
		}
		Dim = 0;
	}
}
