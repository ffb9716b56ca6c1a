/*
 * In Awake, on screens wider than 1022 pixels, moves right-side HUD items to local x 1.1 and
 * left-side items to x 0. Narrower screens keep their positions.
 */
using UnityEngine;

public class ResizeHud : MonoBehaviour {

	public bool rightSide;
	public bool leftSide;
	// Use this for initialization
	public virtual void Awake () {
		if(Screen.width > 1022){
		if(rightSide){
			Vector3 rightPos = transform.localPosition;
			rightPos.x = 1.1f;
			transform.localPosition = rightPos; }
		if(leftSide){
			Vector3 leftPos = transform.localPosition;
			leftPos.x = 0;
			transform.localPosition = leftPos; } }
		
	}
}
