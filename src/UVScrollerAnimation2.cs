/*
 * Scrolls the renderer's main texture each frame, with the offset growing with elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class UVScrollerAnimation2 : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public float offset;
	public Renderer rend;
	public void Start(){
		rend = renderer;
	}
	public void Update(){
		offset = Time.time * scrollSpeed;
		// The vertical scroll runs ten times the horizontal: at speed 0.1 and 20 seconds the
		// offset is (0.2, 2).
		rend.material.SetTextureOffset("_MainTex", new Vector2(offset / 10, offset));
	}
}
