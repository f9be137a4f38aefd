/*
 * Shows a message for three seconds. Other scripts write incomingMessage and set showtext. Update
 * then starts the Timer coroutine, which fills and shows the panel, waits, then clears and hides
 * it and resets showtext.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class TextOutPutManager : MonoBehaviour {

	public GameObject textPanel;
	public Text MessageOutput;
	public string message = string.Empty;
	public string incomingMessage = "this is the message send from outside";
	public bool showtext = false;

	void Start () {
		textPanel.SetActive (false);
	}
	
	void Update () {
		// StartCoroutine runs on every frame that showtext is true, so new Timers keep starting
		// until the first one finishes and clears the flag.
		if (showtext == true) {
			StartCoroutine ("Timer");
		} else {
			StopCoroutine("Timer");
		}
	}

	IEnumerator Timer(){ //Printing the Message
		message = incomingMessage;
		MessageOutput.text = message;
		textPanel.SetActive (true);
		yield return new WaitForSeconds (3.0f);
		message = string.Empty; //delete the message and hide it
		MessageOutput.text = message;
		textPanel.SetActive (false);
		showtext = false;
	}
}
