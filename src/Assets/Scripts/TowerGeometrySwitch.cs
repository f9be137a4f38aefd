/*
 * Turns on the tower model matching the game manager's age and turns the others off, once on wake
 * or whenever SetTowerGeometry is called.
 */
using UnityEngine;

public class TowerGeometrySwitch : MonoBehaviour {

	public GameObject[] Towers;
	private GameManagerScript GM;
	
	// Use this for initialization
	void Awake () {
	
		GM = GameObject.Find ("GameManager").GetComponent<GameManagerScript> ();
		SetTowerGeometry();
	}

	public void SetTowerGeometry(){
		
		// Starts at 1, so Towers[0] is never switched; with age 2, only Towers[2] turns on.
		for (int x = 1; x < Towers.Length; x++) {
			
			
			if(x == GM.age){
				Towers[x].SetActive(true);
			}else{
			
				Towers[x].SetActive(false);
			}
		}
	}
}
