/*
 * Moves the player to the next age when GameManagerScript.exp reaches that age's threshold. The
 * threshold doubles from 4000 at each step. Going from age 1 to 2 hides the Stone Age panels,
 * raises the green base's health and plays the upgrade sound. Meeting the age 2 threshold loads
 * scene 5 instead of changing age. Every call then posts a message about the next threshold, based
 * on exp alone.
 */
using UnityEngine;

public class GUI_AgeUpgrade : MonoBehaviour {
	
	private GameManagerScript GM;
	private EnableDisablePanels EDP;
	private TextOutPutManager TOM;
	private Green_Base_Script GBS;

	public AudioClip ageupgrade;
	public AudioSource thesound;

	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		EDP = GameObject.Find("MenuHandler").GetComponent<EnableDisablePanels>();
		TOM = GameObject.Find("GameManager").GetComponent<TextOutPutManager>();
		GBS = GameObject.Find("Base_Green").GetComponent<Green_Base_Script>();
	}

	public void GoAgeUp(){
		// Each branch requires one specific age, so a single call advances at most one age, even
		// when exp covers several thresholds.
		if (GM.exp >= 4000 && GM.age == 1) 
		{
			Debug.Log("egypts age");
			GM.age = 2;
			EDP.StoneAgeUnitsPanel.SetActive(false);
			EDP.StoneAgeTurretsPanel.SetActive(false);
			GBS.UpgradeHealth();
			thesound.clip = ageupgrade;
			thesound.Play();
		}
		else if (GM.exp >= 8000 && GM.age == 2)
		{
			Application.LoadLevel(5);
		}
		else if (GM.exp >= 16000 && GM.age == 3)
		{
			GM.age = 4;
		}
		else if (GM.exp >= 32000 && GM.age == 4)
		{
			GM.age = 5;
		}
		else if (GM.exp >= 64000 && GM.age == 5)
		{
			GM.age = 6;
		}
		else if (GM.exp >= 128000 && GM.age == 6)
		{
			GM.age = 7;
		}
		// These checks use only exp, not age, and run after any upgrade. So exp 5000 at age 1
		// upgrades to age 2 and then shows the 8000 message. At 64000 exp or more, no message
		// applies.
		if (GM.exp < 4000) 
		{
			TOM.incomingMessage = "You need at least 4000 exp for the next Age!";
			TOM.showtext = true;
		}
		if (GM.exp >= 4000 && GM.exp < 8000) 
		{
			TOM.incomingMessage = "You need at least 8000 exp for the next Age!";
			TOM.showtext = true;
		}
		if (GM.exp >= 8000 && GM.exp < 16000)
		{
			TOM.incomingMessage = "You need at least 16000 exp for the next Age!";
			TOM.showtext = true;
		}
		if (GM.exp >= 16000 && GM.exp < 32000)
		{
			TOM.incomingMessage = "You need at least 32000 exp for the next Age!";
			TOM.showtext = true;
		}
		if (GM.exp >= 32000 && GM.exp < 64000)
		{
			TOM.incomingMessage = "You need at least 64000 exp for the next Age!";
			TOM.showtext = true;
		}
	}
}
