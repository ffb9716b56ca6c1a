/*
 * Reads the first touch's movement delta in each frame in which that touch is moving.
 */
using UnityEngine;

[System.Serializable]
public class swipeToMove: MonoBehaviour
{

	public float speed;

    public swipeToMove(){

    	speed=0.1f;

    }

    public virtual void  Update (){

	if(Input.touchCount>0){
		
		Vector2 dir;
		
		if(Input.GetTouch(0).phase==TouchPhase.Moved)

			dir = Input.GetTouch(0).deltaPosition;
	}
	}

}
