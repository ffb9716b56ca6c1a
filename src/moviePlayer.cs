/*
 * Waits two seconds after start, then puts the movie texture on this object's material and starts
 * playback.
 */
using System;
using UnityEngine;

[Serializable]
public class moviePlayer : MonoBehaviour
{
	public MovieTexture movTexture;

	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(2f);
		playMovie();
	}

	public virtual void playMovie()
	{
		renderer.material.mainTexture = movTexture;
		movTexture.Play();
	}

	public virtual void Main()
	{
	}
}
