/*
 * Holds buttonDown true for half a second after X or joystick button 3 is pressed. Each press
 * starts its own timer, so an earlier timer can clear the flag early.
 */
using System;
using UnityEngine;

[Serializable]
public class pressX : MonoBehaviour
{
    public bool buttonDown;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.JoystickButton3))
            StartCoroutine_Auto(pressed());
    }

    public virtual System.Collections.IEnumerator pressed()
    {
        buttonDown = true;
        yield return new WaitForSeconds(0.5f);
        buttonDown = false;
    }
}
