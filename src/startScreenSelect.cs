/*
 * Moves a cursor between the objects in selectedObject in response to vertical input and, on the A
 * button, broadcasts the method name paired with the current entry to objectWithScript. state
 * indexes both arrays, so method needs an entry for every element of selectedObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startScreenSelect: MonoBehaviour
{
    public GameObject[] selectedObject;

    public GameObject Selected;

    public int state;

    public string[] method;
    
    public string methodToCall;

    public GameObject control2;
    
  
    public bool NeedsScript2;
    
    public GameObject script2;

    
    
    public int startState;
    
    public GameObject objectWithScript;


    public AudioSource click;

    public bool canGoUp;
    public bool canGoDown;

    public bool axisInUse;
    public bool wiiAxisInUse;
    
    public GameObject uiUp;
    public GameObject uiDown;


    public startScreenSelect(){
        
        state=1;

    }

    public virtual void  OnEnable (){

        uiUp=GameObject.Find("uiUp");
        
        uiDown=GameObject.Find("uiDown");

        // The constructor's value is replaced by startState each time the component is enabled;
        // move runs now and again 0.3 seconds later.
        state=startState;
        
        StartCoroutine(callMove());
        
        move();

    }

    public virtual void  OnDisable (){}

    
    public virtual IEnumerator callMove (){

        yield return new WaitForSeconds(0.3f);
        
        move();

    }

    public virtual void  moveUp (){

        // Stops at the last entry, so moving past either end does nothing and plays no sound.
        if(state<selectedObject.Length-1){
        
        state++;

        move();
    
        uiUp.audio.Play();
        
        }

    }
    

    public virtual void  moveDown (){

        if(state>0){
        
        state--;

        move();

        uiDown.audio.Play();

        }

    }

    public virtual void  move (){

        Selected=selectedObject[state];

        methodToCall=method[state];
        
        transform.position=selectedObject[state].transform.position;
   
    }

    public virtual void  Update (){

        if(Input.GetAxisRaw("Vertical")!=0){
        
        // axisInUse makes one push give one step; it clears only when the axis reads exactly 0.
        if(!axisInUse){

        if(Input.GetAxisRaw("Vertical") > 0.5f){  //> 0 means up

            // Pushing up lowers the index and pushing down raises it.
            moveDown();

            axisInUse=true;

        }

        if(Input.GetAxisRaw("Vertical") < -0.5f){  //< 0 means down

            moveUp();
            
            axisInUse=true;

        }
        
        }
        }
        
        if(Input.GetAxisRaw("Vertical") == 0)
        {

            axisInUse = false;

        }
        

        if (Input.GetButtonDown("buttA"))
        {

            callMethod();
            
            
        }     

    }

    public virtual void  callMethod (){

    if(state>-1){

        Debug.Log("call method");

        objectWithScript.BroadcastMessage(""+methodToCall, SendMessageOptions.DontRequireReceiver);

    }

}

    public virtual void  camControls (){

        control2.BroadcastMessage(""+methodToCall, SendMessageOptions.DontRequireReceiver);

    }


}
