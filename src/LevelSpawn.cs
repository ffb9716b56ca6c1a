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
		OWposX = PlayerPrefs.GetInt ("owPosXlevel");
		OWposY = PlayerPrefs.GetInt ("owPosYlevel");
		OWposZ = PlayerPrefs.GetInt ("owPosZlevel");
		SpawnPos = new Vector3 (OWposX, OWposY, OWposZ);
		// An x of 0 is taken to mean no position has been saved, and the object then keeps its own
		// position.
		if (OWposX != 0)
						transform.position = SpawnPos;
	}


}
