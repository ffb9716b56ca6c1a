/*
 * Moves its object with up and down tweens, and lets elevatorInside pick a direction from the
 * state that setUp and setDown record.
 */
using UnityEngine;

[System.Serializable]
public class elevatorcontrol : MonoBehaviour {
	public bool isElevatorUp;
	
	public void elevatorUp(){
		iTweenEvent.GetEvent(gameObject, "goUp").Play();
		}
	
	public void elevatorDown(){
		iTweenEvent.GetEvent(gameObject, "goDown").Play();
		}
	
	public void elevatorInside(){
		// The flag changes only through setUp and setDown, never through the moves, so a trigger
		// must record the new position after each trip.
		if (isElevatorUp){
			Debug.Log("you are in the elevator");
			elevatorDown();
			}	
		if (!isElevatorUp)
			elevatorUp();		
		}
	
	public void setUp(){
		isElevatorUp = true;
		}
	
	public void setDown(){
		isElevatorUp = false;
		}		
}
