using System;
using UnityEngine;
[Serializable]
public class musicLevelSelect : MonoBehaviour
{
	public AudioSource music;

	/// <summary>
	/// Music plays only when no object named "menuMusic" exists. This object then persists across
	/// scene loads.
	/// </summary>
	public virtual void Awake()
	{
		GameObject gameObject = GameObject.Find("menuMusic");
		if (!(bool)((UnityEngine.Object)gameObject))
		{
			music.Play();
		}
		UnityEngine.Object.DontDestroyOnLoad((UnityEngine.Object)((Component)this).gameObject);
	}

	public virtual void Main()
	{
	}
}
