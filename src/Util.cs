public class Util
{
	// Caps value at max.
	public static float AtMost(float value, float max)
	{
		return value > max ? max : value;
	}

	// Keeps value at least min.
	public static float AtLeast(float value, float min)
	{
		return value < min ? min : value;
	}
}
