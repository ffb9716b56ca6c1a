/*
 * Moves its object to a position stored in PlayerPrefs when spawnStuff is called and the
 * checkpoint flag is set.
 */
using UnityEngine;

[System.Serializable]
public class LevelSpawn : MonoBehaviour
{
	public Vector3 SpawnPos;
	public int OWposX = 25;
	public int OWposY = 25;
	public int OWposZ = 25;

	public virtual void spawnStuff()
	{
		// Missing keys read as 0.
		OWposX = PlayerPrefs.GetInt ("owPosXlevel");
		OWposY = PlayerPrefs.GetInt ("owPosYlevel");
		OWposZ = PlayerPrefs.GetInt ("owPosZlevel");
		SpawnPos = new Vector3 (OWposX, OWposY, OWposZ);
		// Without a saved checkpoint the object keeps its own position.
		if (PlayerPrefs.GetInt ("checkPointSave") == 1)
						transform.position = SpawnPos;
	}


}
