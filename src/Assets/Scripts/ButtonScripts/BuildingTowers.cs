/*
 * Sells up to four towers in a fixed order. Each successful BuildTowers call takes the next price
 * from GM.money, shows the next tower and updates the price label. A failed call posts a message
 * through TextOutPutManager's incomingMessage and showtext fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuildingTowers : MonoBehaviour{

	GameManagerScript GM;
	TextOutPutManager TOM;
	
	public GameObject[] Towers;
	public int[] TowerPrices;
	
	public string showPrice;
	public Text priceText;
	int Towerindex = 1; // Start mit 2  wg. abfrage
	
	// Use this for initialization
	void Awake () {
		
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		TOM = GameObject.Find("GameManager").GetComponent<TextOutPutManager>();
		showPrice = TowerPrices[Towerindex].ToString() + " $";
		priceText.text = showPrice;	
		
		// Towers 1 to 4 start hidden and Towers[0] is untouched, so both arrays need at least five
		// entries.
		for(int i = 1; i <= 4 ; i++)
		{
			Towers[i].SetActive(false);
		}
	}
	
	public void BuildTowers()
	{
		// Example: with 1000 money and a price of 300 at index 1, money drops to 700, Towers[1]
		// appears and the label shows the index 2 price.
		if(Towerindex < 5 && GM.money >= TowerPrices[Towerindex] )
		{
			GM.money -= TowerPrices[Towerindex];
			Towers[Towerindex].SetActive(true);
			Towerindex +=1;
			if(Towerindex <= 4)
			{
				showPrice = TowerPrices[Towerindex].ToString() + " $";
				priceText.text = showPrice;	
			}
			else
			{
				showPrice = "maxed";
				priceText.text = showPrice;	
			}
		}
		else if(Towerindex < 5 && GM.money < TowerPrices[Towerindex])
		{
			TOM.incomingMessage = "Not enough Money!";
			TOM.showtext = true;
		}
		else if(Towerindex == 5)
		{
			
			TOM.incomingMessage = "You have the max amount of towers already!";
			TOM.showtext = true;
		}
	}
}
