/*
 * Pressing start fades the title logo, shows the loading object and loads the level100 scene one
 * second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class titleScript: MonoBehaviour
{
	public GameObject titleLogo;

	public GameObject loading;

    public virtual void  Update (){

        if(Input.GetButtonDown("startEnter")){

        StartCoroutine(startGame());

        }

    }

    
	public virtual IEnumerator startGame (){

		iTweenEvent.GetEvent(titleLogo,"fade").Play();

		loading.SetActive(true);

        yield return new WaitForSeconds(1);

        Application.LoadLevel("level100");
        
        
    }

}
