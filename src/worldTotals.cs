/*
 * Shows the current player's saved clip count over a fixed total: 12 clips gives "12/50".
 */
using UnityEngine;

[System.Serializable]
public class worldTotals : MonoBehaviour
{
	public int PaperClipsTotal;
	public TextMesh PaperClipsTotalGUI;
	public int gameTotal = 50;
	public void Start(){
		PaperClipsTotal = PlayerPrefs.GetInt(PlayerPrefs.GetString("player") + "totalClips");
		PaperClipsTotalGUI.text = string.Empty + PaperClipsTotal + "/" + gameTotal;
	}
}
