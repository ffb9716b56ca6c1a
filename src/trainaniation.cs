/*
 * Loops the TrainBackground clip at Speedage, default 1, applied once at Start.
 */
using UnityEngine;

[System.Serializable]
public class trainaniation: MonoBehaviour
{

public Animation trainAnim;

public float Speedage;

	public trainaniation(){

		Speedage=1.0f;

	}


    public virtual void  Start (){
    trainAnim["TrainBackground"].wrapMode = WrapMode.Loop;

    trainAnim["TrainBackground"].speed = Speedage;

    }

}
