/*
 * Once at Start, switches this material to a higher-resolution texture when the screen is more
 * than 1200 pixels wide.
 */
using System;
using UnityEngine;

[Serializable]
public class Retina_Exchange : MonoBehaviour
{
    public Texture retTexture;

    public virtual void Start()
    {
        if (Screen.width > 1200)
        {
            this.gameObject.renderer.material.mainTexture = this.retTexture;
        }
    }
}
