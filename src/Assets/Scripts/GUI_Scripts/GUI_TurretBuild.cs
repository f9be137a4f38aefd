/*
 * Lets the player place turrets on build spots. The Buy Gun button toggles buy mode and clears the
 * sell and unit modes, and the three gun buttons pick a prefab and price. A left click on an open
 * spot in Update pays, spawns the turret there and closes the spot. While buy mode is on, only
 * open spots are rendered.
 */
using UnityEngine;

public class GUI_TurretBuild : MonoBehaviour 
{

	GameManagerScript GM;
	GUI_TurretSell GUI_TS;
	GUI_Units GUI_UB;

	public bool buyingTurrets;
	public LayerMask TurretBuildMask;
	public GameObject[] Turrets;
	public int[] TurretPrice;
	public GameObject[] TurretBuildSpots;
	public GameObject selectedTurret;
	public int selectedTurretPrice;


	void Awake()
	{
		
		GM = GetComponent<GameManagerScript>();
		GUI_TS = GetComponent<GUI_TurretSell>();
		GUI_UB = GetComponent<GUI_Units>();
	}



	// Update is called once per frame
	void Update ()
	{
		// GetMouseButton is true on every frame the button is held, but a purchase clears the
		// selection and the mode, so one hold buys at most one turret.
		if(buyingTurrets && Input.GetMouseButton (0) )
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit;
			if(Physics.Raycast (ray,out hit, 100f, TurretBuildMask))
			{
				GameObject hitObject = hit.transform.gameObject;
				// Spot tags act as occupancy markers; GUI_TurretSell sets a spot back to
				// TurretSpotOpen when its turret is sold.
				if(hitObject.tag == "TurretSpotOpen" && selectedTurret != null && GM.money >= selectedTurretPrice)
				{
					GM.money -= selectedTurretPrice;
					Instantiate( selectedTurret , hitObject.transform.position, Quaternion.identity);
					hitObject.gameObject.tag = "TurretSpotClosed";
					selectedTurret = null;
					selectedTurretPrice = 0;
					buyingTurrets = false;
				}
			}
			
		}
		
		
		if(buyingTurrets == true)
		{
			// Only the first four spots are shown or hidden, so TurretBuildSpots needs at least
			// four entries.
			for (int i = 0; i < 4;i ++)
			{
				if(TurretBuildSpots[i].tag == "TurretSpotOpen")
				{
					TurretBuildSpots[i].GetComponent<MeshRenderer>().enabled = true;
				}
				else
				{
					TurretBuildSpots[i].GetComponent<MeshRenderer>().enabled = false;
				}
			}
		}
		
		if(buyingTurrets == false)
		{
			for (int i = 0; i < 4;i++)
			{
				TurretBuildSpots[i].GetComponent<MeshRenderer>().enabled = false;
			}
		}	
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.02f,Screen.width*0.065f,Screen.height*0.115f) ,"Buy Gun"))
		{
			if(buyingTurrets == false)
			{
				buyingTurrets = true;
				GUI_TS.sellingTurrets = false;
				GUI_UB.buyingUnits = false;
			}
			else
			{
				buyingTurrets = false ;
			}
		}
		
		
		
		if(buyingTurrets == true)
		{
			GUI.Box (new Rect(Screen.width*0.44f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         TurretPrice[0] + " $");
			// Picking a gun spends nothing; money is only taken when a spot is clicked.
			if(GUI.Button(new Rect(Screen.width*0.44f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"GunA"))
			{
				selectedTurret = Turrets[0];
				selectedTurretPrice = TurretPrice[0];
			}
			GUI.Box (new Rect(Screen.width*0.51f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         TurretPrice[1] + " $");
			if(GUI.Button(new Rect(Screen.width*0.51f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"GunB"))
			{
				selectedTurret = Turrets[1];
				selectedTurretPrice = TurretPrice[1];
			}
			GUI.Box (new Rect(Screen.width*0.58f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         TurretPrice[2] + " $");
			if(GUI.Button(new Rect(Screen.width*0.58f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"GunC"))
			{
				selectedTurret = Turrets[2];
				selectedTurretPrice = TurretPrice[2];
			}
		}

	}
}
