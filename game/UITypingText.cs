using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// types the story text one character at a time
public class UITypingText : MonoBehaviour {

	public string mText = "";


	Text txt;
	string story;  //text to be typed
	
	void OnEnable()
	{

		txt = GetComponent<Text> ();
		// Copies mText on every enable, so typing restarts from empty each time the object is
		// re-enabled.
		story = mText;  
		txt.text = "";   //initialize it to empty
		StartCoroutine("PlayText");
	}
	//add each character of story at the end of txt
	IEnumerator PlayText()
	{
		foreach (char c in story )
		{
			txt.text += c;
			GetComponent<AudioSource> ().Play ();
			// 0.08 s per character, e.g. 50 characters take about 4 s.
			yield return new WaitForSeconds(0.08f);
		}
	}
}
