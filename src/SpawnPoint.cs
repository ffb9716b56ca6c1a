/*
 * Marks the object's position in the editor's Scene view with an icon gizmo.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPoint : MonoBehaviour
{
	public void OnDrawGizmos ()
	{
		Gizmos.DrawIcon(transform.position, "Player Icon.tif");
	}
}
