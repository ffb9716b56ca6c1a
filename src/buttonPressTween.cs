/*
 * Makes a quick press pulse. The object scales to 1.1 on x and y over 0.1 s, then back to 1. Both
 * tweens ignore time scale, so the pulse still plays while the game is paused.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class buttonPressTween : MonoBehaviour
{

	public virtual  void  press (){
		
		Hash scaleUpArgs = new Hash ();
		scaleUpArgs.Add ("EaseType", "linear");
		scaleUpArgs.Add ("x", 1.1f);
		scaleUpArgs.Add ("y", 1.1f);
		scaleUpArgs.Add ("time", 0.1f);
		scaleUpArgs.Add ("ignoretimescale", true);
		iTween.ScaleTo( this.gameObject, scaleUpArgs);
		
		
		Hash scaleDownArgs = new Hash ();
		scaleDownArgs.Add ("EaseType", "linear");
		scaleDownArgs.Add ("x", 1);
		scaleDownArgs.Add ("y", 1);
		scaleDownArgs.Add ("time", 0.1f);
		scaleDownArgs.Add ("ignoretimescale", true);
		// The delay equals the first tween's time, so the shrink starts as the grow ends.
		scaleDownArgs.Add ("delay", 0.1f);
		iTween.ScaleTo( this.gameObject, scaleDownArgs);
		
	}

}
