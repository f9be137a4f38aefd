/*
 * Handles turret placement. A build button takes a prefab and price from the matching entries of
 * Turrets and TurretPrice and enters build mode, which shows the open build spots. In build mode,
 * on every frame the left mouse button is held, a ray is cast onto the build-spot layer. A hit on
 * an open spot that the player can afford deducts GameManagerScript.money, spawns the turret there
 * and marks the spot closed. A failed attempt posts a reason through TextOutPutManager. Building,
 * too little money, or hitting a closed spot each end build mode. Build buttons first switch off
 * selling mode in SellTurrets.
 */
using UnityEngine;

public class BuildingTurrets : MonoBehaviour {

	private GameManagerScript GM;
	private TextOutPutManager TOM;
	private SellTurrets MH;

	public bool buyingTurrets = false;
	public LayerMask TurretBuildMask;
	/// <summary>
	/// Turrets and TurretPrice are parallel arrays: Turrets[i] costs TurretPrice[i]. BuildTurret1-3
	/// use indices 0-2 and eqyptsTurret1-3 use indices 3-5, so both arrays need at least six
	/// entries.
	/// </summary>
	public GameObject[] Turrets;
	public int[] TurretPrice;
	public GameObject[] TurretBuildSpots;
	public GameObject selectedTurret;
	public int selectedTurretPrice = 0;


	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		TOM = GameObject.Find("GameManager").GetComponent<TextOutPutManager>();
		MH = GameObject.Find("MenuHandler").GetComponent<SellTurrets>();
	}

	public void Update () {
		if (buyingTurrets == true) 
		{
			// GetMouseButton is true on every frame the button is held. Each handled outcome
			// clears buyingTurrets, so one hold acts only once.
			if (Input.GetMouseButton (0)) 
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100.0f, TurretBuildMask)) 
				{
					GameObject thisTouchedTurretBuildSpot = hit.transform.gameObject;
					// Order matters. With too little money, the money message appears even on a
					// closed spot, e.g. money 50, price 100, closed spot gives "Not enough
					// Money!". A closed spot gets its own message only when the turret is
					// affordable. An open spot with no selection does nothing.
					if (thisTouchedTurretBuildSpot.tag == "TurretSpotOpen" && selectedTurret != null && GM.money >= selectedTurretPrice)
					{
						GM.money -= selectedTurretPrice;
						Instantiate(selectedTurret, thisTouchedTurretBuildSpot.transform.position, Quaternion.identity);
						// The closed tag stops a second build on this spot, and SellTurrets checks
						// for it when highlighting sellable spots.
						thisTouchedTurretBuildSpot.gameObject.tag = "TurretSpotClosed";
						selectedTurret = null;
						selectedTurretPrice = 0;
						IsBuilding(false);
					}
					else if (GM.money < selectedTurretPrice)
					{
						selectedTurret = null;
						selectedTurretPrice = 0;
						TOM.incomingMessage = "Not enough Money!";
						TOM.showtext = true;
						IsBuilding(false);
					}
					else if(thisTouchedTurretBuildSpot.tag == "TurretSpotClosed"){
						selectedTurret = null;
						selectedTurretPrice = 0;
						TOM.incomingMessage = "Spot is taken already! Sell old Turret first!";
						TOM.showtext = true;
						IsBuilding(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Toggles the mode. When not building, it sets the flag to buy and shows the open spots, even
	/// when buy is false. When already building, it always leaves build mode, whatever buy is.
	/// </summary>
	public void IsBuilding(bool buy){
		if (buyingTurrets == false) 
		{
			buyingTurrets = buy;
			BlinkingBuildSpots ();	
		}	
		else 
		{
			buyingTurrets = false;
			EndBlinkingBuildSpots();
		}
	}

	/// <summary>
	/// Unlike IsBuilding, this always leaves build mode. EnableDisablePanels calls it when a turret
	/// panel closes.
	/// </summary>
	public void IsNotBuilding()
	{
		buyingTurrets = false;
		EndBlinkingBuildSpots ();
	}

	public void BlinkingBuildSpots(){
		// Uses exactly four spots, so TurretBuildSpots needs at least four entries. Only open
		// spots are drawn.
		for (int i = 0; i < 4; i++) {
			if(TurretBuildSpots[i].tag == "TurretSpotOpen")
			{
				TurretBuildSpots[i].GetComponent<MeshRenderer> ().enabled = true;
			}
			else
			{
				TurretBuildSpots[i].GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}

	public void EndBlinkingBuildSpots(){
		for (int i = 0; i < 4; i++) {
			TurretBuildSpots [i].GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	public void BuildTurret1()
	{
		// If selling, IsSelling(false) ends selling. Otherwise it calls IsBuilding(false), which
		// ends any active build. In both cases, IsBuilding(true) then finds build mode off and
		// enters it. Pressing another build button while building therefore only swaps the
		// selection.
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [0];
		selectedTurretPrice = TurretPrice [0];
	}
	
	public void BuildTurret2()
	{
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [1];
		selectedTurretPrice = TurretPrice [1];
	}
	
	public void BuildTurret3()
	{
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [2];
		selectedTurretPrice = TurretPrice [2];
	}

	public void eqyptsTurret1(){
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [3];
		selectedTurretPrice = TurretPrice [3];
	}

	public void eqyptsTurret2(){
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [4];
		selectedTurretPrice = TurretPrice [4];
	}

	public void eqyptsTurret3(){
		MH.IsSelling (false);
		IsBuilding (true);
		selectedTurret = Turrets [5];
		selectedTurretPrice = TurretPrice [5];
	}
}
