/*
 * Handles turret selling. Selling mode shows the occupied build spots. On every frame the left
 * mouse button is held, one ray is cast twice: once against the turret layer and once against the
 * build-spot layer. If both casts hit, the turret is identified by its clone name, half its
 * BuildingTurrets.TurretPrice is refunded, the turret is destroyed, its spot is reopened and
 * selling mode ends. Entering selling mode first ends turret building.
 */
using UnityEngine;

public class SellTurrets : MonoBehaviour {

	private GameManagerScript GM;
	private BuildingTurrets MH;

	public bool sellingTurrets = false;
	public LayerMask TurretSellMask;
	public LayerMask TurretBuildMask;
	public GameObject[] TurretSellSpots;

	void Awake(){
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		MH = GameObject.Find("MenuHandler").GetComponent<BuildingTurrets>();
	}
	
	public void Update () {
		if (sellingTurrets == true) 
		{
			if (Input.GetMouseButton (0)) 
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100.0f, TurretSellMask)) 
				{
					GameObject thisTouchedTurret = hit.transform.gameObject;

					// The second cast reuses hit, so the spot reopened is the first build-layer
					// object along the same ray as the turret.
					if(Physics.Raycast (ray, out hit, 100.0f, TurretBuildMask)) 
					{
						GameObject thisTouchedTurretBuildSpot = hit.transform.gameObject;

						// Names not listed below fall through, so nothing is sold and selling mode
						// stays on.
						switch(thisTouchedTurret.name)
						{
							case "BambooGun(Clone)":
								thisTouchedTurretBuildSpot.gameObject.tag = "TurretSpotOpen";
								// The refund uses integer division, so odd prices round down, e.g.
								// price 75 refunds 37. Each name's index must match
								// BuildingTurrets.Turrets: BambooGun uses 1, BoneGun uses 2 and
								// FlintStoneGun uses 0.
								GM.money += MH.TurretPrice[1]/2;
								Destroy(thisTouchedTurret);
								IsSelling(false);
								break;

							case "BoneGun(Clone)":
								thisTouchedTurretBuildSpot.gameObject.tag = "TurretSpotOpen";
								GM.money += MH.TurretPrice[2]/2;
								Destroy(thisTouchedTurret);
								IsSelling(false);
								break;

							case "FlintStoneGun(Clone)":
								thisTouchedTurretBuildSpot.gameObject.tag = "TurretSpotOpen";
								GM.money += MH.TurretPrice[0]/2;
								Destroy(thisTouchedTurret);
								IsSelling(false);
								break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the mode like BuildingTurrets.IsBuilding. When not selling, it first calls
	/// IsBuilding(false), then sets the flag to sell and shows the occupied spots, even when sell
	/// is false. When already selling, it always leaves selling mode.
	/// </summary>
	public void IsSelling(bool sell){
		if (sellingTurrets == false) 
		{
			MH.IsBuilding (false);
			sellingTurrets = sell;
			BlinkingBuildSpots ();
		}	
		else 
		{
			sellingTurrets = false;
			EndBlinkingBuildSpots();
		}
	}

	public void BlinkingBuildSpots(){
		// This is the inverse of BuildingTurrets.BlinkingBuildSpots: only closed spots are drawn,
		// over the same four entries.
		for (int i = 0; i < 4; i++) {
			if(MH.TurretBuildSpots[i].tag == "TurretSpotClosed")
			{
				MH.TurretBuildSpots[i].GetComponent<MeshRenderer> ().enabled = true;
			}
			else
			{
				MH.TurretBuildSpots[i].GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}
	
	public void EndBlinkingBuildSpots(){
		for (int i = 0; i < 4; i++) {
			MH.TurretBuildSpots [i].GetComponent<MeshRenderer> ().enabled = false;
		}
	}
}
