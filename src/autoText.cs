/*
 * Types Text into a TextMesh one character every Delay seconds. WriteText restarts the typing with
 * new text and plays a sound, while the Start loop runs for the object's lifetime.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class autoText : MonoBehaviour
{
	public int currentPosition;
	
	public float Delay;
	public String Text;
	public String[] additionalLines;
	public TextMesh wordsTEXT;
	public AudioSource tutorialSound;
	public autoText()
	{
		this.Delay = 0.1f;
		this.Text = string.Empty;
	}
	
	public virtual void WriteText(String aText)
	{
		wordsTEXT.text = string.Empty;
		currentPosition = 0;
		Text = aText;
		tutorialSound.Play();
	}
	
	public virtual IEnumerator Start()
	{
		// Extra lines are appended only once, to whatever Text holds when Start runs.
		for (int i = 0; i < additionalLines.Length; i++)
			Text += "\n" + additionalLines[i];
		for (;;)
		{
			// At the end the loop keeps polling, so a later WriteText resumes typing.
			if (currentPosition < Text.Length)
			{
				wordsTEXT.text += Text[currentPosition++];
			}
			yield return new WaitForSeconds(Delay);
		}
	}
	
	public virtual void Main()
	{
	}
}
