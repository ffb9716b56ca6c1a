/*
 * Shows skipArt two seconds after start and, when skip is called, broadcasts skip to the
 * MenubuttonScrips object and its children.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class skipButton : MonoBehaviour
{
    public GameObject skipArt;

    public skipButton()
    {
    }

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the wait delays only this step.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        skipArt.SetActive(true);
    }

    public virtual void skip()
    {
        GameObject menuScripts = GameObject.Find("MenubuttonScrips");
        menuScripts.BroadcastMessage("skip");
    }

    public virtual void Main()
    {
    }
}
