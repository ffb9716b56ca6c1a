/*
 * Shifts and enlarges a GUITexture's pixel inset in Awake by fixed amounts. The amounts depend on
 * which side of x 240 the inset starts and on whether the screen is exactly 1024 or 960 wide. It
 * then records the resulting position and centre, and other widths leave the inset unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonresize : MonoBehaviour
{
	public virtual void Awake()
	{
		Rect inset;
		// The first branch only increases x, so the later x < 240 test cannot also match; an inset
		// starting exactly at 240 matches neither branch and is left as it is.
		if (guiTexture.pixelInset.x > 240)
		{
			if (Screen.width == 1024)
			{
				// new iPads
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 470);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 130);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 75);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 75);
				guiTexture.pixelInset = inset;
			}
			// At 960 wide this side keeps its y and only moves right and grows.
			if (Screen.width == 960)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 345);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 135);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 135);
				guiTexture.pixelInset = inset;
			}
		}
		if (guiTexture.pixelInset.x < 240)
		{
			if (Screen.width == 1024)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 25);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 130);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 60);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 60);
				guiTexture.pixelInset = inset;
			}
			if (Screen.width == 960)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 25);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 10);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 120);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 120);
				guiTexture.pixelInset = inset;
			}
		}
		// Read after the adjustments, so these hold the final inset, or the untouched one on other
		// widths.
		startingPosition = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);
		startingScreenCenter = new Vector2(guiTexture.pixelInset.x + guiTexture.pixelInset.width * 0.5f, guiTexture.pixelInset.y + guiTexture.pixelInset.height * 0.5f);
	}

	public Vector2 startingPosition;

	public Vector2 startingScreenCenter;
}
