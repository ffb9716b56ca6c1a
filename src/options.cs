/*
 * Logs every resolution the display reports, then writes the first of them as width x height into
 * the resolution text mesh.
 */
using UnityEngine;

public class options : MonoBehaviour {
	public TextMesh resolution;
	
	public void Start () {
	
	Resolution[] res = Screen.resolutions;
	foreach (Resolution r in res) {
		print(r.width + "x" + r.height);
	}

showRes();


	
	}
	
	public void Update () {
	
	}
	
	public void showRes(){
	Resolution[] res = Screen.resolutions;
	foreach (Resolution r in res) {
		print(r.width + "x" + r.height);
	}
resolution.text = "" + res[0].width + "x" + res[0].height;
	
	}
}
