/*
 * Draws an IMGUI price box and a Tower+ button that buy up to four towers in order. Each click
 * takes the current price from money, shows the next tower and moves the label to the next price
 * or "maxed". Clicks with too little money, or after the fourth tower, do nothing.
 */
using UnityEngine;

public class GUI_TowerBuy : MonoBehaviour {

	GameManagerScript GM;

	public GameObject[] Towers;
	public int[] TowerPrices;

	public string showPrice;


	int Towerindex = 1; // Start mit 2  wg. abfrage

	// Use this for initialization
	void Awake () {

		// GameManagerScript must sit on the same object, since Awake looks it up there.
		GM = GetComponent<GameManagerScript>();
		showPrice = TowerPrices[Towerindex].ToString() + " $";

			

		for(int i = 1; i <= 4 ; i++)
		{
			Towers[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{


		GUI.Box (new Rect(Screen.width*0.44f, Screen.height*0.135f,Screen.width*0.065f,Screen.height*0.03f),
		         showPrice);
		if(GUI.Button(new Rect(Screen.width*0.44f, Screen.height*0.02f,Screen.width*0.065f,Screen.height*0.115f) ,"Tower+"))
		{
			if(Towerindex < 5 && GM.money >= TowerPrices[Towerindex] )
			{
				GM.money -= TowerPrices[Towerindex];
				Towers[Towerindex].SetActive(true);
				Towerindex +=1;
				if(Towerindex <= 4)
				{
					showPrice = TowerPrices[Towerindex].ToString() + " $";
				}
				else
				{
					showPrice = "maxed";
				}
			}
		}
	}
}
