using UnityEngine;

/// <summary>
/// Draws the unit shop and the camera scroll buttons. Buy Unit toggles the shop and clears the
/// turret build and sell modes. While the shop is open and GM.age is 1, each of three unit buttons
/// spawns its prefab at Spawnpoint_Green and takes its price. A spawn happens only if the
/// Green_trigger_Check on the object named Spawnpoint_Green reports spawn_free. The side buttons
/// move the main camera along x.
/// </summary>
public class GUI_Units : MonoBehaviour 
{
	GameManagerScript GM;
	GameObject GreenTrigger;
	Green_trigger_Check GTC;
	GUI_TurretBuild GUI_TB;
	GUI_TurretSell GUI_TS;

	public Transform Spawnpoint_Green;
	int UnitIndex;
	
	public GameObject[] Unit;
	public int[] UnitPrice;
	
	public bool buyingUnits = false;
	
	/// <summary>
	/// World units moved per call to the move methods; not scaled by frame time.
	/// </summary>
	float CameraSpeed = 0.1f;

	
	void Awake()
	{
		GM = GetComponent<GameManagerScript>();
		GreenTrigger = GameObject.Find("Spawnpoint_Green");
		GTC = GreenTrigger.GetComponent<Green_trigger_Check>();
		GUI_TB = GetComponent<GUI_TurretBuild>();
		GUI_TS = GetComponent<GUI_TurretSell>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.02f,Screen.width*0.065f,Screen.height*0.115f) ,"Buy Unit"))
		{
			if(buyingUnits == false)
			{
				buyingUnits = true;
				GUI_TS.sellingTurrets = false;
				GUI_TB.buyingTurrets = false;
			}
			else
			{
				buyingUnits = false ;
			}
		}
		
		if(buyingUnits == true && GM.age == 1)
		{
			GUI.Box (new Rect(Screen.width*0.3f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         UnitPrice[0] + " $");
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"Unit A"))
			{	
				// A click is ignored while spawn_free is false or money is short; nothing is
				// queued.
				if(GTC.spawn_free == true && GM.money >= UnitPrice[0])
				{
					Instantiate(Unit[0],Spawnpoint_Green.position,Spawnpoint_Green.rotation);
					GM.money -= UnitPrice[0];
				}
			}
			GUI.Box (new Rect(Screen.width*0.37f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         UnitPrice[1] + " $");
			if(GUI.Button(new Rect(Screen.width*0.37f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"Unit B"))
			{	
				if(GTC.spawn_free == true && GM.money >= UnitPrice[1])
				{
					Instantiate(Unit[1],Spawnpoint_Green.position,Spawnpoint_Green.rotation);
					GM.money -= UnitPrice[1];
				}
			}
			GUI.Box (new Rect(Screen.width*0.44f, Screen.height*0.26f,Screen.width*0.065f,Screen.height*0.05f),
			         UnitPrice[2] + " $");
			if(GUI.Button(new Rect(Screen.width*0.44f, Screen.height*0.15f,Screen.width*0.065f,Screen.height*0.115f) ,"Unit C"))
			{	
				if(GTC.spawn_free == true && GM.money >= UnitPrice[2])
				{
					Instantiate(Unit[2],Spawnpoint_Green.position,Spawnpoint_Green.rotation);
					GM.money -= UnitPrice[2];
				}
			}
		}
		
		// RepeatButton reports true while held, so the camera keeps moving as long as it is
		// pressed.
		if(GUI.RepeatButton(new Rect(Screen.width*0.01f, Screen.height*0.15f,Screen.width*0.05f,Screen.height*0.65f) ,"<"))
		{
			moveCameraLeft();
		}
		
		if(GUI.RepeatButton(new Rect(Screen.width*0.94f, Screen.height*0.15f,Screen.width*0.05f,Screen.height*0.65f) ,">"))
		{
			moveCameraRight();
		}
	}
	
	void moveCameraLeft()
	{
		
		// The bound is checked before moving, so the camera can pass it by one step. With an
		// unrotated camera at x = -6.95, a 0.1 step reaches -7.05, and the next check stops it.
		if (Camera.main.transform.position.x >= -7f)
		{
			
			Camera.main.transform.Translate(Vector3.left*CameraSpeed);
		}			

	}
	
	void moveCameraRight()
	{
		if (Camera.main.transform.position.x <= 7f)
		{
			Camera.main.transform.Translate(Vector3.right*CameraSpeed);
		}
	}	
}
