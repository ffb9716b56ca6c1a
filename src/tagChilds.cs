/*
 * At start, tags each direct child, but not deeper descendants, as breakBlock.
 */
using UnityEngine;

[System.Serializable]
public class tagChilds : MonoBehaviour
{
	public void Start(){
		foreach (Transform t in transform){
			t.tag = "breakBlock";
		}
	}
}
