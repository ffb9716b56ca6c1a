/*
 * Keeps ten song objects alive across scene loads and switches between them so that at most one is
 * active. Each sN method turns songN on and the other nine off, including their children, and s100
 * turns all ten off. Every method sets all ten objects whatever their current state, so the result
 * never depends on which song was active before. All ten fields must be assigned for any method to
 * finish, since each one dereferences every field.
 */
using UnityEngine;
using System;

[Serializable]
public class jukeBox : MonoBehaviour {

	/// <summary>
	/// These are the ten song objects assigned in the inspector; the number in each field name is
	/// the one the matching sN method activates.
	/// </summary>
	public GameObject song1;
	public GameObject song2;
	public GameObject song3;
	public GameObject song4;
	public GameObject song5;
	public GameObject song6;
	public GameObject song7;
	public GameObject song8;
	public GameObject song9;
	public GameObject song10;
	
	// Use this for initialization
    public virtual void Awake(){
    // DontDestroyOnLoad keeps this object, and whichever song it has active, through scene
    // changes, so jukeBoxRemote can find it by name after a load.
    DontDestroyOnLoad(gameObject);
    }
    
/// <summary>
/// Activates song1 and its children and deactivates songs 2 to 10, so calling s1 while song4 is on
/// leaves only song1 active.
/// </summary>
public virtual void s1(){
	song1.gameObject.SetActiveRecursively(true);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Follows the same pattern as s1, with song2 as the only active object.
	/// </summary>
	public virtual void s2(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(true);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song3 on and every other song off, children included.
	/// </summary>
	public virtual void s3(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(true);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song4 on and every other song off, children included.
	/// </summary>
	public virtual void s4(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(true);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song5 on and every other song off, children included.
	/// </summary>
	public virtual void s5(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(true);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song6 on and every other song off, children included.
	/// </summary>
	public virtual void s6(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(true);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song7 on and every other song off, children included.
	/// </summary>
	public virtual void s7(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(true);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song8 on and every other song off, children included.
	/// </summary>
	public virtual void s8(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(true);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song9 on and every other song off, children included.
	/// </summary>
	public virtual void s9(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(true);
	song10.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Turns song10 on and every other song off, children included.
	/// </summary>
	public virtual void s10(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Turns all ten songs off and activates none, leaving nothing on until another sN call;
	/// jukeBoxRemote reaches it with songNumber 100.
	/// </summary>
	public virtual void s100(){
	song1.gameObject.SetActiveRecursively(false);
	song2.gameObject.SetActiveRecursively(false);
	song3.gameObject.SetActiveRecursively(false);
	song4.gameObject.SetActiveRecursively(false);
	song5.gameObject.SetActiveRecursively(false);
	song6.gameObject.SetActiveRecursively(false);
	song7.gameObject.SetActiveRecursively(false);
	song8.gameObject.SetActiveRecursively(false);
	song9.gameObject.SetActiveRecursively(false);
	song10.gameObject.SetActiveRecursively(false);
	}
	
	
	public virtual void Main() {}
}
