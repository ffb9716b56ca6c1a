/*
 * Draws scene-view icons at the object's position: a bomb icon if bomb is set and a flyer icon if
 * flyer is set.
 */
using UnityEngine;
using System;

[Serializable]
public class gizmos_paper : MonoBehaviour {

public bool bomb;
	public bool flyer;
	
	public gizmos_paper()
	{
	}
	
public virtual void OnDrawGizmos(){
 if(bomb){
Gizmos.DrawIcon(transform.position, "gizmoBomb.png");
  }
   if(flyer){
Gizmos.DrawIcon(transform.position, "gizmoFlyer.png");
  }
}

	public virtual void Main() {}
}
