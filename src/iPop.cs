using UnityEngine;
using System;

/// <summary>
/// bubble is exposed for the inspector, but nothing in this class reads it.
/// </summary>
[Serializable]
public class iPop : MonoBehaviour {

public GameObject bubble;
	
	// Use this for initialization
	public virtual void Start(){
	
	}
	
	public virtual void Main() {}
}
