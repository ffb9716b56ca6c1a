using UnityEngine;

[System.Serializable]
public class disableOnStart : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	// Hides this object and all its children as soon as the scene starts.
	gameObject.SetActiveRecursively(false);
	}
}
