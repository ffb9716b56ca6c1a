/*
 * Loops both idle clips, then after 4 seconds blends the mutoid's attack, which sits on a layer
 * above its idle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class teaserAnmation: MonoBehaviour
{
	public Animation mutoidAnim;
	
	public Animation miniBossAnim;

	
	public virtual IEnumerator Start (){

		miniBossAnim["idle"].wrapMode=WrapMode.Loop;

		mutoidAnim["idle"].wrapMode=WrapMode.Loop;

		mutoidAnim["idle"].layer=1;
        
        mutoidAnim["attack"].layer=2;

		yield return new WaitForSeconds(4);

		mutoidAnim.Blend("attack");
		

	}

}
