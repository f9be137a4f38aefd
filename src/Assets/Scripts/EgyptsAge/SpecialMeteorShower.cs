/*
 * Runs a cooldown for a meteor shower spell. Each frame the timer counts down and the label shows
 * either the remaining seconds or a ready prompt. Casting works only once the timer has reached
 * zero and the MeteorShowerScript on MeteorHolder has canStart set; a cast resets the timer to 30
 * seconds and sets that script's ScriptOn.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialMeteorShower : MonoBehaviour {

	public Text showTime;
	public GameObject MeteorHolder;
	public float resetTime = 30.0f;

	void Update () {
		CheckTime ();
		SetText ();
	}

	public void CheckTime(){
		// Subtraction stops once the timer is at or below zero, so it can end slightly negative
		// (0.01 - 0.016 = -0.006). The <= 0 checks treat that as ready.
		if (resetTime > 0.0f) {
			resetTime -= Time.deltaTime;
				}
	}

	public void CastSpell(){
		if (resetTime <= 0.0f && MeteorHolder.GetComponent<MeteorShowerScript>().canStart == true) {
			resetTime = 30.0f;
			MeteorHolder.GetComponent<MeteorShowerScript>().ScriptOn = true;
				}
	}

	public void SetText(){
		if (resetTime <= 0.0f) {
						showTime.text = ("Use Spell");
				} else {
						// F2 keeps two decimals, e.g. 12.3456 shows as 12.35.
						showTime.text = resetTime.ToString ("F2");
				}
	} 
}
