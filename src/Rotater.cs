/*
 * Spins the object about its local z axis by rotateSpeed degrees per second, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class Rotater : MonoBehaviour
{
	public int rotateSpeed = 1;
	public bool shot;
	
	void Update ()
	{
		transform.Rotate(0,0,rotateSpeed * Time.deltaTime);
	}
}
