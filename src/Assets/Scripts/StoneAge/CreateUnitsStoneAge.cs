/*
 * Spawns the player's Stone Age units at the green spawn point. Each create method checks two
 * things: that Green_trigger_Check reports the entrance free, and that GameManagerScript.money
 * covers the price at the same index in UnitPrice. If both hold, it spawns the Unit at that index
 * and deducts the price. Otherwise it posts a reason through TextOutPutManager.
 */
using UnityEngine;

public class CreateUnitsStoneAge : MonoBehaviour {

	private GameManagerScript GM;
	private Green_trigger_Check GTC;
	private TextOutPutManager TOM;
	
	public Transform Spawnpoint_Green;
	/// <summary>
	/// Unit and UnitPrice are parallel arrays. The methods below use index 0 for melee, 1 for
	/// ranged and 2 for tank, so each array needs at least three entries.
	/// </summary>
	public GameObject[] Unit;
	public int[] UnitPrice;

	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		GTC = GameObject.Find("Spawnpoint_Green").GetComponent<Green_trigger_Check>();
		TOM = GameObject.Find("GameManager").GetComponent<TextOutPutManager>();
	}
	
	public void CreateStoneAgeMellee()
	{
		// The fallbacks test money before the entrance. With a blocked entrance and too little
		// money, only the money message appears, e.g. money 40, price 50, entrance blocked gives
		// "Not enough Money!".
		if (GTC.spawn_free == true && GM.money >= UnitPrice[0])
		{
			Instantiate(Unit[0], Spawnpoint_Green.position, Spawnpoint_Green.rotation);
			GM.money -= UnitPrice[0];
		}
		else if (GM.money < UnitPrice[0])
		{
			TOM.incomingMessage = "Not enough Money!";
			TOM.showtext = true;
		}
		else if (GTC.spawn_free == false)
		{
			TOM.incomingMessage = "Wait until the entrance is free!";
			TOM.showtext = true;
		}
	}
	
	public void CreateStoneAgeRanged()
	{
		if (GTC.spawn_free == true && GM.money >= UnitPrice[1])
		{
			Instantiate(Unit[1], Spawnpoint_Green.position, Spawnpoint_Green.rotation);
			GM.money -= UnitPrice[1];
		}
		else if (GM.money < UnitPrice[1])
		{
			TOM.incomingMessage = "Not enough Money!";
			TOM.showtext = true;
		}
		else if (GTC.spawn_free == false)
		{
			TOM.incomingMessage = "Wait until the entrance is free!";
			TOM.showtext = true;
		}
	}
	
	public void CreateStoneAgeTank()
	{
		if (GTC.spawn_free == true && GM.money >= UnitPrice[2])
		{
			Instantiate(Unit[2], Spawnpoint_Green.position, Spawnpoint_Green.rotation);
			GM.money -= UnitPrice[2];
		}
		else if (GM.money < UnitPrice[2])
		{
			TOM.incomingMessage = "Not enough Money!";
			TOM.showtext = true;
		}
		else if (GTC.spawn_free == false)
		{
			TOM.incomingMessage = "Wait until the entrance is free!";
			TOM.showtext = true;
		}
	}
}
