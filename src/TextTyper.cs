/*
 * Reveals message one character at a time in textComp, appending each letter to what the Text
 * already shows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextTyper : MonoBehaviour {

	public string message;
	public UnityEngine.UI.Text textComp;
	public float letterPause = 0.5f;
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine(TypeText());
		
	}
	IEnumerator TypeText()
	{
		// Each letter is followed by a letterPause wait, so 20 characters take 10 seconds at 0.5.
		foreach(char letter in message.ToCharArray())
		{
			textComp.text += letter;
			yield return new WaitForSeconds(letterPause);
		}
	}
}
