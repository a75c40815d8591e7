using System;
using UnityEngine;

[Serializable]
public class Sensivity : MonoBehaviour
{
	// M[0] turns the body with sensitivityX, M[1] the camera with sensitivityY.
	[NonSerialized] public static MouseLook[] M;
	[NonSerialized] public static float[] Initial, Dazed;
	public MouseLook Body = null, Head = null;
	public float DazedFactor = 0.2f;

	public virtual void Start()
	{
		M = new MouseLook[]{ Body, Head };
		Initial = new float[]{ Body.sensitivityX, Head.sensitivityY };
		Dazed = new float[]{ Initial[0] * DazedFactor, Initial[1] * DazedFactor };
	}
}
