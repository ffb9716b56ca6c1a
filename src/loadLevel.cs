/*
 * Adds the noControls scene on top of the current one and destroys this object one second later.
 */
using UnityEngine;

[System.Serializable]
public class loadLevel : MonoBehaviour
{
    public virtual void Start()
    {
        Application.LoadLevelAdditive("noControls");
        Object.Destroy(gameObject, 1);
    }
}
