using System;
using UnityEngine;

[Serializable]
public class NGUI : MonoBehaviour
{
	// Slots: what stands in one is drawn each OnGUI until it is done and frees its slot.
	[NonSerialized] public static NGUIFunction[] GUIFunctions = new NGUIFunction[4];
	[NonSerialized] public static Color[] StaticColors;
	[NonSerialized] public static Texture2D[] StaticTextures;
	public Color[] Colors;
	public Texture2D[] Textures;

	public virtual void Start()
	{
		GUIFunctions = new NGUIFunction[4];
		StaticColors = Colors;
		StaticTextures = Textures;
	}

	public virtual void OnGUI()
	{
		foreach (NGUIFunction function in GUIFunctions)
			if (function != null)
				function.Draw();
	}

	// A rect given from the centre of the screen.
	public static Rect CenterRes(Rect rect)
	{
		return new Rect(Screen.width / 2 + rect.x, Screen.height / 2 + rect.y, rect.width, rect.height);
	}
}
