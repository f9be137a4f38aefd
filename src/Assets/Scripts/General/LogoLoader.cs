/*
 * Waits eight seconds after this object starts, then loads the scene at build index 1.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class LogoLoader : MonoBehaviour {

	void Start () {
		StartCoroutine("Countdown");
	}
	
	IEnumerator Countdown(){
		yield return new WaitForSeconds (8f);
		Application.LoadLevel (1);
	}
}
