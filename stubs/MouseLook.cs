// Stand-in for Unity's Standard Assets MouseLook; not Unity's own.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 15, sensitivityY = 15;
}
