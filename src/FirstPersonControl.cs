using System;
using UnityEngine;

// The mobile controller; a knock-back pushes the player and dies away.
[Serializable]
public class FirstPersonControl : MonoBehaviour
{
	[NonSerialized] public Vector3 KnockBackVelocity;

	public virtual void Update()
	{
		transform.position += KnockBackVelocity * Time.deltaTime;
		KnockBackVelocity = KnockBackVelocity * 0.9f;
	}
}
