/*
 * Runs a 30-second cooldown for a special spell. Update counts resetTime down, and OnGUI shows
 * either the seconds left or "Use Spell". A click on Special after the cooldown, while
 * MeteorHolder's MeteorShowerScript reports canStart, restarts the timer and sets that script's
 * ScriptOn flag.
 */
using UnityEngine;

public class GUI_Special : MonoBehaviour {
	public GameObject MeteorHolder;
	public float resetTime = 30f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CheckTime();
	}

	void OnGUI()
	{
		
		if(resetTime <= 0f)
		{
			GUI.Box (new Rect(Screen.width*0.72f, Screen.height*0.135f,Screen.width*0.065f,Screen.height*0.032f),"Use Spell");
		}
		else
		{
			GUI.Box (new Rect(Screen.width*0.72f, Screen.height*0.135f,Screen.width*0.065f,Screen.height*0.032f),resetTime.ToString("F2"));
		}
		if(GUI.Button(new Rect(Screen.width*0.72f, Screen.height*0.02f,Screen.width*0.065f,Screen.height*0.115f) ,"Special"))
		{
			if (resetTime <= 0f && MeteorHolder.GetComponent<MeteorShowerScript>().canStart == true)
			{
				resetTime = 30f;	
				MeteorHolder.GetComponent<MeteorShowerScript>().ScriptOn = true;
			}
		}
	}

	void CheckTime()
	{
		// The last step can leave resetTime slightly below zero, which the <= 0 checks accept.
		if (resetTime > 0f)
		{
			resetTime -= Time.deltaTime;
		}
	}
}
