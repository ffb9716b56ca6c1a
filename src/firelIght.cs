/*
 * Every interval seconds, it sets the attached light's intensity to a random value between
 * minAngle and maxAngle, so the light flickers.
 */
using UnityEngine;
using System;

[Serializable]
public class firelIght : MonoBehaviour {

	public float interval = 0.3f;
	public float minAngle = 10;
	public float maxAngle = 90;
	float timeLeft;
	
	public virtual void Update(){
    timeLeft -= Time.deltaTime;	
    
    if (timeLeft < 0){
		timeLeft = interval;
		light.intensity = UnityEngine.Random.Range(minAngle, maxAngle);
		}
		}
		
		public virtual void Main() {
		timeLeft = interval;
		}
}
