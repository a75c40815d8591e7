/*
 * Draws one texture over Area, its alpha the fade computed by NGUIFunction.Draw.
 */
using UnityEngine;

public class NGUITexture : NGUIFunction
{
	public Texture2D Texture;

	public NGUITexture(int slot, Rect area, float fadeIn, float hold, float fadeOut, Texture2D texture) : base(slot, area, fadeIn, hold, fadeOut)
	{
		Texture = texture;
	}

	public override void Show(float t, float alpha)
	{
		GUI.color = new Color(1, 1, 1, alpha);
		GUI.DrawTexture(Area, Texture);
	}
}
