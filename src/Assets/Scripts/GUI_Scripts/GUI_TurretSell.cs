/*
 * Sells a placed turret. The Sell Gun button toggles sell mode and clears the other two modes. A
 * left click then refunds TurretPrice[0] from GUI_TurretBuild, destroys the turret and reopens its
 * build spot.
 */
using UnityEngine;

public class GUI_TurretSell : MonoBehaviour 
{
	GameManagerScript GM;
	GUI_TurretBuild GUI_TB;
	GUI_Units GUI_UB;
	
	public bool sellingTurrets;
	public LayerMask TurretSellMask;
	public LayerMask TurretBuildMask;
	public GameObject[] TurretSellSpots;
	
	
	void Awake()
	{
		
		GM = GetComponent<GameManagerScript>();
		GUI_TB = GetComponent<GUI_TurretBuild>();
		GUI_UB = GetComponent<GUI_Units>();
	}

	
	
	// Update is called once per frame
	void Update ()
	{
		if(sellingTurrets && Input.GetMouseButton (0) )
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit;
			if(Physics.Raycast (ray,out hit, 100f, TurretSellMask ))
			{
				GameObject hitObject = hit.transform.gameObject;
			
				// The same ray is cast again against the build layers to find the spot under the
				// turret; hit is overwritten, so the turret is kept in hitObject.
				if(Physics.Raycast (ray,out hit, 100f, TurretBuildMask))
				{
					GameObject hitObjectA = hit.transform.gameObject;


					// Only instances named Green_GunA(Clone) are sold.
					if(hitObject.name == "Green_GunA(Clone)")
					{ 
						hitObjectA.gameObject.tag = "TurretSpotOpen";
						GM.money = GM.money + GUI_TB.TurretPrice[0];
						Destroy(hitObject);
						sellingTurrets = false;
					}
				}
			}
			
		}
		


	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width*0.58f, Screen.height*0.02f,Screen.width*0.065f,Screen.height*0.115f) ,"Sell Gun"))
		{
			if(sellingTurrets == false)
			{
				sellingTurrets = true;
				GUI_TB.buyingTurrets = false;
				GUI_UB.buyingUnits = false;
			}
			else
			{
				sellingTurrets = false ;
			}
		}
		
	
	}

}
