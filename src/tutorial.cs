/*
 * Shows one of four tutorial panels at a time. Each method activates its own panel and deactivates
 * the other three, children included, so after any call exactly one panel is active.
 */
using UnityEngine;

[System.Serializable]
public class tutorial : MonoBehaviour{

	public GameObject tut1;
	public GameObject tut2;
	public GameObject tut3;
	public GameObject tut4;

	/// <summary>
	/// All four panels must be assigned, since each method touches every one of them.
	/// </summary>
	public virtual void showTut1() {
		tut1.SetActiveRecursively(true);
		tut2.SetActiveRecursively(false);
		tut3.SetActiveRecursively(false);
		tut4.SetActiveRecursively(false);
	}

	public virtual void showTut2() {
		tut1.SetActiveRecursively(false);
		tut2.SetActiveRecursively(true);
		tut3.SetActiveRecursively(false);
		tut4.SetActiveRecursively(false);
	}
	
	public virtual void showTut3() {
		tut1.SetActiveRecursively(false);
		tut2.SetActiveRecursively(false);
		tut3.SetActiveRecursively(true);
		tut4.SetActiveRecursively(false);
	}
	
	public virtual void showTut4() {
		tut1.SetActiveRecursively(false);
		tut2.SetActiveRecursively(false);
		tut3.SetActiveRecursively(false);
		tut4.SetActiveRecursively(true);
	}
	
	public virtual void Main() {
	}
}
