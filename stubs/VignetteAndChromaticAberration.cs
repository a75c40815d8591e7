// Stand-in for Unity's Standard Assets image effect; not Unity's own.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		public float intensity, chromaticAberration;
	}
}
