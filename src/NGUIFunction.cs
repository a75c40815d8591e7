using UnityEngine;

// What stands in one of NGUI's slots: it fades in, holds, fades out and then frees its slot.
public class NGUIFunction
{
	public int Slot;
	public Rect Area;
	public float FadeIn, Hold, FadeOut, StartTime;

	public NGUIFunction(int slot, Rect area, float fadeIn, float hold, float fadeOut)
	{
		Slot = slot;
		Area = area;
		FadeIn = fadeIn;
		Hold = hold;
		FadeOut = fadeOut;
		StartTime = Time.time;
	}

	public virtual void Draw()
	{
		float t = Time.time - StartTime;
		if (t >= FadeIn + Hold + FadeOut)
		{
			NGUI.GUIFunctions[Slot] = null;
			return;
		}
		Show(t, t < FadeIn ? t / FadeIn : t < FadeIn + Hold ? 1 : 1 - (t - FadeIn - Hold) / FadeOut);
		GUI.color = Color.white;
	}

	public virtual void Show(float t, float alpha)
	{
	}
}
