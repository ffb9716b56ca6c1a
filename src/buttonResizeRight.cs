/*
 * Offsets a GUITexture's pixel inset at startup by saved player preferences and by fixed
 * per-resolution amounts, then records where the texture ended up. Awake loads twelve integers.
 * For each of the four role flags that is set, it adds that role's saved x, y and size offsets,
 * then extra constants when the screen is exactly 1024 or 960 pixels wide. The flags are checked
 * independently, so a component with several flags set gets every matching adjustment stacked. The
 * final inset is stored in startingPosition and startingScreenCenter.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonResizeRight : MonoBehaviour
{
	/// <summary>
	/// Selects the saved pad offsets plus their resolution constants; none of the four flags
	/// excludes the others.
	/// </summary>
	public bool joystick;

	/// <summary>
	/// Uses the same saved pad offsets as joystick; only the x constant on a 960-wide screen
	/// differs, 95 instead of 10.
	/// </summary>
	public bool joystickRight;

	public bool jumpbutton;

	public bool fireButton;

	/// <summary>
	/// Filled in Awake from PlayerPrefs under keys with the same names, so any value set in the
	/// Inspector is overwritten at startup.
	/// </summary>
	public int fireX;

	public int fireY;

	public int fireH;

	public int fireW;

	public int jumpX;

	public int jumpY;

	public int jumpH;

	public int jumpW;

	public int padX;

	public int padY;

	public int padH;

	public int padW;

	public virtual void Awake()
	{
		// Rect is a struct and pixelInset returns a copy, so each change is made on this local
		// copy and written back; assigning to guiTexture.pixelInset.x directly would not compile.
		Rect inset;
		// GetInt returns 0 for a key that was never saved, so on a fresh install every offset is
		// zero and only the resolution constants move the texture.
		fireX = PlayerPrefs.GetInt("fireX");
		fireY = PlayerPrefs.GetInt("fireY");
		fireH = PlayerPrefs.GetInt("fireH");
		fireW = PlayerPrefs.GetInt("fireW");
		jumpX = PlayerPrefs.GetInt("jumpX");
		jumpY = PlayerPrefs.GetInt("jumpY");
		jumpH = PlayerPrefs.GetInt("jumpH");
		jumpW = PlayerPrefs.GetInt("jumpW");
		padX = PlayerPrefs.GetInt("padX");
		padY = PlayerPrefs.GetInt("padY");
		padH = PlayerPrefs.GetInt("padH");
		padW = PlayerPrefs.GetInt("padW");
		if (joystick)
		{
			//setting Main joystick position and size
			inset = guiTexture.pixelInset;
			// Example: an inset at x 20 with a saved padX of 15 moves to x 35; y, width and height
			// are shifted the same way by their saved values.
			inset.x = (inset.x + padX);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.y = (inset.y + padY);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.width = (inset.width + padH);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.height = (inset.height + padW);
			guiTexture.pixelInset = inset;
			// The width must match exactly, so any other resolution keeps just the saved offsets;
			// these constants add on top of them rather than replacing them.
			if (Screen.width == 1024)
			{
				//Resize texture
				// new iPads
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 140);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 20);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 20);
				guiTexture.pixelInset = inset;
			}
			if (Screen.width == 960)
			{
				//iphone4s iphone4
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 10);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 15);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 95);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 95);
				guiTexture.pixelInset = inset;
			}
		}
		// If both joystick and joystickRight are set, the saved pad offsets are applied twice.
		if (joystickRight)
		{
			//setting Main joystick position and size
			inset = guiTexture.pixelInset;
			inset.x = (inset.x + padX);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.y = (inset.y + padY);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.width = (inset.width + padH);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.height = (inset.height + padW);
			guiTexture.pixelInset = inset;
			if (Screen.width == 1024)
			{
				// new iPads
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 140);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 20);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 20);
				guiTexture.pixelInset = inset;
			}
			if (Screen.width == 960)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 95);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 15);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 95);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 95);
				guiTexture.pixelInset = inset;
			}
		}
		// The jump offsets are applied only here, once, so changing jumpX and the others after
		// Awake does not move the texture.
		if (jumpbutton)
		{
			//Resize texture
			inset = guiTexture.pixelInset;
			inset.x = (inset.x + jumpX);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.y = (inset.y + jumpY);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.width = (inset.width + jumpH);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.height = (inset.height + jumpW);
			guiTexture.pixelInset = inset;
			// Example: with a saved jumpX of 0 and a starting x of 100, the texture ends at x 540
			// on a 1024-wide screen and at 425 on a 960-wide one.
			if (Screen.width == 1024)
			{
				// new iPads
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 440);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 140);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 20);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 20);
				guiTexture.pixelInset = inset;
			}
			if (Screen.width == 960)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 325);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 15);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 90);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 90);
				guiTexture.pixelInset = inset;
			}
		}
		if (fireButton)
		{
			//Resize texture
			inset = guiTexture.pixelInset;
			inset.x = (inset.x + fireX);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.y = (inset.y + fireY);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.width = (inset.width + fireH);
			guiTexture.pixelInset = inset;
			inset = guiTexture.pixelInset;
			inset.height = (inset.height + fireW);
			guiTexture.pixelInset = inset;
			if (Screen.width == 1024)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 475);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 160);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 20);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 20);
				guiTexture.pixelInset = inset;
			}
			if (Screen.width == 960)
			{
				inset = guiTexture.pixelInset;
				inset.x = (inset.x + 375);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.y = (inset.y + 90);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.width = (inset.width + 70);
				guiTexture.pixelInset = inset;
				inset = guiTexture.pixelInset;
				inset.height = (inset.height + 70);
				guiTexture.pixelInset = inset;
			}
		}
		// Captured after every adjustment, so it reflects the final layout; an inset at x 10, y
		// 20, width 100, height 60 gives position (10, 20) and centre (60, 50).
		startingPosition = new Vector2(guiTexture.pixelInset.x, guiTexture.pixelInset.y);
		startingScreenCenter = new Vector2(guiTexture.pixelInset.x + guiTexture.pixelInset.width * 0.5f, guiTexture.pixelInset.y + guiTexture.pixelInset.height * 0.5f);
	}

	public Vector2 startingPosition;

	public Vector2 startingScreenCenter;
}
