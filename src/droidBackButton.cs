/*
 * Declares a serializable component with nothing of its own.
 */
using UnityEngine;

[System.Serializable]
public class droidBackButton : MonoBehaviour {

}
