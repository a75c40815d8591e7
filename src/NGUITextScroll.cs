/*
 * Show takes the fade from NGUIFunction.Draw, scales the text colour's alpha by it, and moves the
 * label in a straight line that stops at the full offset.
 */
using UnityEngine;

// A text that fades like any NGUIFunction and scrolls by (ScrollX, ScrollY) over ScrollTime.
public class NGUITextScroll : NGUIFunction
{
	public float ScrollTime, ScrollX, ScrollY;
	public Color TextColor;
	public string Text;

	public NGUITextScroll(int slot, Rect area, float fadeIn, float hold, float fadeOut, float scrollTime, Color textColor, string text, float scrollX, float scrollY) : base(slot, area, fadeIn, hold, fadeOut)
	{
		ScrollTime = scrollTime;
		TextColor = textColor;
		Text = text;
		ScrollX = scrollX;
		ScrollY = scrollY;
	}

	public override void Show(float t, float alpha)
	{
		// With ScrollTime 2 at t = 1 the label has moved half the offset; from t = 2 on it stays
		// at the full offset.
		float scrolled = Util.AtMost(t / ScrollTime, 1);
		GUI.color = new Color(TextColor.r, TextColor.g, TextColor.b, TextColor.a * alpha);
		GUI.Label(new Rect(Area.x + ScrollX * scrolled, Area.y + ScrollY * scrolled, Area.width, Area.height), Text);
	}
}
