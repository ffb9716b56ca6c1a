/*
 * Moves a menu cursor between the objects in selectedObject with the vertical axis and, when
 * startEnter is pressed, broadcasts the method name paired with the current entry to
 * objectWithScript. selectedObject and method are parallel arrays indexed by state. Every state
 * change goes through move, which copies that entry into Selected and methodToCall and snaps this
 * transform onto it. uiUp and uiDown are found by name on enable, and their audio plays on each
 * step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pauseSelect : MonoBehaviour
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
    public GameObject hudParent;
    public bool axisInUse;
    public bool wiiAxisInUse;
    public GameObject uiUp;
    public GameObject uiDown;

    public pauseSelect() => state = 1;

    public virtual void OnEnable()
    {
        uiUp = GameObject.Find("uiUp");
        uiDown = GameObject.Find("uiDown");
        // Resetting from startState on every enable reopens the menu on the same entry; startState
        // must be a valid index into both arrays or move throws.
        state = startState;
        StartCoroutine_Auto(callMove());
        move();
    }

    public virtual void OnDisable()
    {
    }

    public virtual System.Collections.IEnumerator callMove()
    {
        yield return new WaitForSeconds(0.3f);

        move();
    }

    public virtual void moveUp()
    {
        if (state < selectedObject.Length - 1)
        {
            state = state+1;
            move();
            uiUp.audio.Play();
        }
    }

    public virtual void moveDown()
    {
        if (state > 0)
        {
            state = state - 1;
            move();
            uiDown.audio.Play();
        }

    }

    public virtual void move()
    {
        Selected = selectedObject[state];
        methodToCall = method[state];
        this.transform.position = selectedObject[state].transform.position;
    }

    public virtual void Update()
    {
        if (Input.GetAxisRaw("Vertical") != 0 && !axisInUse)
        {
            // A push above 0.5 lowers state and one below -0.5 raises it, so with three entries at
            // state 2, pushing up gives 1. axisInUse allows one step per push until the axis reads
            // exactly 0.
            if (Input.GetAxisRaw("Vertical") > 0.5f)
            {
                moveDown();
                axisInUse = true;

            }

            if (Input.GetAxisRaw("Vertical") < -0.5f)
            {
                moveUp();
                axisInUse = true;
            }
        }

        if (Input.GetAxisRaw("Vertical") == 0)
            axisInUse = false;


        if (Input.GetButtonDown("startEnter"))
            callMethod();
    }

    public virtual void callMethod()
    {
        if (state > -1)
        {
            Debug.Log("call method from tv UI");
            // DontRequireReceiver lets the broadcast pass with no error when nothing under
            // objectWithScript has the method.
            objectWithScript.BroadcastMessage(string.Empty + methodToCall, SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void camControls() => control2.BroadcastMessage(string.Empty + methodToCall, SendMessageOptions.DontRequireReceiver);
}
