/*
 * Scrolls a texture on this renderer's material each frame along u, v or both, using a repeating
 * offset from 0 to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MaterialAnimation2 : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
    public bool u;
    public bool v;
    public string tex = "_MainTex";

    public virtual void Update()
    {
        // With scrollSpeed 0.5 at 3 seconds, 1.5 % 1 gives 0.5. A negative speed gives a negative
        // remainder.
        float offset = (Time.time * this.scrollSpeed) % 1.0f;
        // If neither u nor v is set, the offset is left as it is.
        if (this.u && this.v)
        {
            this.renderer.material.SetTextureOffset(this.tex, new Vector2(offset, offset));
        }
        else if (this.u)
        {
            this.renderer.material.SetTextureOffset(this.tex, new Vector2(offset, 0.0f));
        }
        else if (this.v)
        {
            this.renderer.material.SetTextureOffset(this.tex, new Vector2(0.0f, offset));
        }
    }
}
