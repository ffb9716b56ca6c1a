/*
 * Steps the same kind of cursor as the pause menu selector: the vertical axis moves state through
 * the parallel selectedObject and method arrays, and move copies the chosen entry into Selected
 * and methodToCall and moves this transform onto it. Update here reads no confirm button and
 * callMethod only logs, so camControls, which broadcasts methodToCall to control2 and its
 * children, is the only method that sends it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pauseSelectVisual : MonoBehaviour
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

    public pauseSelectVisual() => state = 1;

    public virtual void OnEnable()
    {
        uiUp = GameObject.Find("uiUp");
        uiDown = GameObject.Find("uiDown");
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
        // At the last index nothing moves and no sound plays; moveDown stops the same way at 0.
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
        // Readings between -0.5 and 0.5 that are not zero neither move the cursor nor set
        // axisInUse.
        if (Input.GetAxisRaw("Vertical") != 0 && !axisInUse)
        {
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
    }

    public virtual void callMethod()
    {
        if (state > -1)
            Debug.Log("call method visual only script");
    }

    /// <summary>
    /// Concatenating with string.Empty turns a null name into an empty string before the broadcast.
    /// </summary>
    public virtual void camControls() =>control2.BroadcastMessage(string.Empty + methodToCall, SendMessageOptions.DontRequireReceiver);
}
