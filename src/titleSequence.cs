/*
 * Plays a timed title animation from Start: the character runs in, smiles, rises with fire and
 * light on, wiggles, comes down to a landing and winks. Each step is placed by the waits before
 * it, so changing one wait shifts every step after it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class titleSequence: MonoBehaviour
{
	public GameObject dude;

	public Animation animationTarget;

	public GameObject face;

	public GameObject smile;
	
	public GameObject wink;

    public ParticleSystem fire;

    public GameObject fireLight;


    public virtual IEnumerator Start (){

        animationTarget["jump"].wrapMode=WrapMode.Once;
        
        animationTarget["jumpLand"].wrapMode=WrapMode.Once;
        
        animationTarget["run"].wrapMode=WrapMode.Loop;

        animationTarget["idleLeft"].wrapMode=WrapMode.Loop;

        animationTarget["idleRight"].wrapMode=WrapMode.Loop;

        // jumpLand and attack sit on layer 2 above the looping base clips, and jumpLand plays at
        // double speed.
        animationTarget["jumpLand"].layer=2;
        
        animationTarget["attack"].layer=2;

        animationTarget["jumpLand"].speed=2;

        yield return new WaitForSeconds(2);

        iTweenEvent.GetEvent (dude,"walkIn").Play();
       
        animationTarget.CrossFade("run");


        yield return new WaitForSeconds(3);

        animationTarget.CrossFade("idleRight");

        yield return new WaitForSeconds(1);

        face.SetActive(false);

        smile.SetActive(true);

        yield return new WaitForSeconds(0.6f);

        face.SetActive(true);

        smile.SetActive(false);

        yield return new WaitForSeconds(2);

        fire.Play();

        fireLight.SetActive(true);
        
        // The fire and its light stay on for the 5 seconds covering the goUp and wiggle tweens.
        iTweenEvent.GetEvent (dude,"goUp").Play();

        yield return new WaitForSeconds(3);

        iTweenEvent.GetEvent (dude,"wiggle").Play();

        yield return new WaitForSeconds(2);

        fire.Stop();
        
        fireLight.SetActive(false);

        iTweenEvent.GetEvent (dude,"moveDown").Play();

        // The landing clip starts 0.8 seconds after moveDown, and idle returns 0.8 seconds after
        // that.
        yield return new WaitForSeconds(0.8f);

        animationTarget.CrossFade("jumpLand");

        yield return new WaitForSeconds(0.8f);

        animationTarget.CrossFade("idleRight");

        yield return new WaitForSeconds(1);

        face.SetActive(false);

        wink.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        face.SetActive(true);

        wink.SetActive(false);


    }


    public virtual void  Update (){

  



    }

}
