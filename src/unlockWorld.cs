/*
 * When the player enters this trigger, saves a per-player unlocked flag for this world and
 * notifies the warp button.
 */
using UnityEngine;


[System.Serializable]
public class unlockWorld : MonoBehaviour
{
	public string player;
	public int world = 1;
	public int unlocked;
	public worldWarpButton gamePadScript;
	/// <summary>
	/// Reads the player name in Awake so that Start can build the key with it.
	/// </summary>
	public void Awake(){
		player = PlayerPrefs.GetString("player");
	}
	public void Start(){
		// For example, player "p1" and world 2 give the key "p1worldUnlocked2".
		unlocked = PlayerPrefs.GetInt(string.Empty + player + "worldUnlocked" + world);
	}
	public void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag("Player")){
			unlock();
		}
	}
	public void unlock(){
		PlayerPrefs.SetInt(string.Empty + player + "worldUnlocked" + world, 1);
		gamePadScript.unlock();
	}
}
