using UnityEngine;

[System.Serializable]
public class worldWarpButton : MonoBehaviour {

	public GameObject lockedArt;

	// The world's warp button loses its lock when unlockWorld opens the world.
	public virtual void unlock () {
		lockedArt.SetActive(false);
		iTweenEvent.GetEvent(gameObject, "pop").Play();
	}
}
