/*
 * When the player enters, finds the cam2 object and calls a followPlatform method on its
 * cameraWithYoffset for each flag that is set.
 */
using UnityEngine;

[System.Serializable]
public class triggerCameraFollow: MonoBehaviour
{
        
        public bool cameraFollow1;

        public bool cameraFollow2;
        
        public bool cameraFollow3;

        public GameObject target;

        public triggerCameraFollow(){

            // Only the first flag is on by default; if several are set, all their calls are made,
            // in order 1, 2, 3.
            cameraFollow1=true;

        }

        public virtual void  OnTriggerEnter (  Collider  other   ){

        if(other.gameObject.CompareTag ("Player")){
        
        target=GameObject.Find("cam2");

        cameraWithYoffset camScript=(cameraWithYoffset)target.GetComponent(typeof(cameraWithYoffset));

        if(cameraFollow1){
        camScript.followPlatform1();            
        }

        if(cameraFollow2){
        camScript.followPlatform2();            
        }

        if(cameraFollow3){
        camScript.followPlatform3();            
        }
            
        }
        
        }

}
