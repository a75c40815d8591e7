// Stand-in for Unity's PlayerPrefs, kept in memory; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> Ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return Ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Ints[key] = value;
		}
	}
}
