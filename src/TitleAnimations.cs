using UnityEngine;

[System.Serializable]
public class TitleAnimations : MonoBehaviour {

//in inspector plug in a guy with an animation attached
public Animation animationGuy;
//what do you want this guy to do?
public string animationName;
//i want him to do it fast
public bool speed;
//whats fast an number i want
public float howFast;

//when the game object is enabled animate this
void  OnEnable (){
//change the time speed when neccessary
if(speed)
animationGuy["" + animationName].speed = howFast;
//dont stop animating until told to
animationGuy["" + animationName ].wrapMode= WrapMode.Loop;
animationGuy.Play("" + animationName);
}
}
