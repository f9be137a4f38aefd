/*
 * Toggles the unit and turret panels for the age read from GameManagerScript.age. Age 1 uses the
 * Stone Age panels and age 2 the Eqypts panels; other ages change nothing. Opening a Stone Age
 * panel closes the other Stone Age panel. Closing either turret panel also ends build mode in
 * BuildingTurrets.
 */
using UnityEngine;

public class EnableDisablePanels : MonoBehaviour {

	public GameObject StoneAgeUnitsPanel;
	public GameObject StoneAgeTurretsPanel;
	public GameObject EqyptsUnitsPanel;
	public GameObject EqyptsTurretsPanel;
	private GameManagerScript GM;
	private BuildingTurrets MH;

	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		MH = GameObject.Find("MenuHandler").GetComponent<BuildingTurrets>();
	}
	
	public void OpenPanel1() {
		if (GM.age == 1) {
				if (StoneAgeUnitsPanel.activeSelf == false) {
						StoneAgeUnitsPanel.SetActive (true);
						StoneAgeTurretsPanel.SetActive (false);
				} else {
						StoneAgeUnitsPanel.SetActive (false);
				}
		}
		// For age 2, opening one panel leaves the other as it is, so both Eqypts panels can be
		// open at the same time.
		if (GM.age == 2) {
			if (EqyptsUnitsPanel.activeSelf == false) {
				EqyptsUnitsPanel.SetActive (true);
			} else {
				EqyptsUnitsPanel.SetActive (false);
			}
		}
	}

	public void OpenPanel2() {
		if (GM.age == 1) {
				if (StoneAgeTurretsPanel.activeSelf == false) {
						StoneAgeTurretsPanel.SetActive (true);
						StoneAgeUnitsPanel.SetActive (false);
				} else {
						StoneAgeTurretsPanel.SetActive (false);
						// Ending build mode here keeps a chosen turret and the highlighted spots
						// from staying active after the panel closes.
						MH.IsNotBuilding ();
				}
		}
		if (GM.age == 2) {
			if (EqyptsTurretsPanel.activeSelf == false) {
				EqyptsTurretsPanel.SetActive (true);
			} else {
				EqyptsTurretsPanel.SetActive (false);
				MH.IsNotBuilding ();
			}
		}
	}
}
