// Stand-in for Unity's Standard Assets CharacterMotor: the character moves at the velocity given,
// which dies away. Not Unity's own.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	Vector3 Velocity;

	public void SetVelocity(Vector3 velocity)
	{
		Velocity = velocity;
	}

	public void Update()
	{
		transform.position += Velocity * Time.deltaTime;
		Velocity = Velocity * 0.9f;
	}
}
