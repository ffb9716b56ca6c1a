/*
 * Sets up the squid's animation layers, then plays a fixed sequence: idle at once, attack at 5 s,
 * hit at 7 s, attack again at 9 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bossSquid : MonoBehaviour
{

	public Animation animationTarget;


	public virtual  void  Start (){
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		// Higher layers win, so attack and hit blend over the looping idle, and die overrides
		// both.
		animationTarget["idle"].layer = 1;
		animationTarget["attack"].layer = 2;
		animationTarget["hit"].layer = 2;
		animationTarget["die"].layer = 3;
		animationTarget["attack"].speed = 1;
		StartCoroutine(test ());
	}

	public virtual  IEnumerator  test () {
		animationTarget.Play("idle");

		yield return new WaitForSeconds(5);
		animationTarget.CrossFade("attack");
		yield return new WaitForSeconds(2);
		animationTarget.CrossFade("hit");
		yield return new WaitForSeconds(2);
		animationTarget.CrossFade("attack");
	}

}
