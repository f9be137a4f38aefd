/*
 * Computer opponent for the red side, driven by the enemy experience value in GameManagerScript.
 * Each frame, while the spawn point is free, it picks a unit index range for the current
 * experience band and runs one delayed spawn at a time. It also activates towers, replaces the
 * turret on the first build spot through three tech steps, and advances the enemy age. The
 * can_spawn flag and currentTech keep these steps from repeating every frame.
 */
using UnityEngine;
using System.Collections;

public class Red_AI_Script : MonoBehaviour {

	private GameManagerScript GM;
	private RedSpawnCheck RSC;
	private Red_Base_Script RBS;
	
	public Transform Spawnpoint_R;
	public GameObject[] RedUnits;
	public Transform[] BuildSpots;
	public GameObject[] Towers;
	public GameObject[] Turrets;
	
	private float spawnRate;
	private float min_spawnRate = 1f;
	private float max_spawnRate = 4f;
	
	private enum Tech{Level0, Level1, Level2, Level3};
	private Tech currentTech;
	
	private GameObject TurretOnSpot1, TurretOnSpot2, TurretOnSpot3, TurretOnSpot4;
	
	private bool can_spawn = true;
	
	private CompBaseGeoSwitch CBGS;
	
	public AudioClip ageupgrade;
	public AudioSource thesound;

	// Use this for initialization
	void Awake () {
	
		GM = GameObject.Find ("GameManager").GetComponent<GameManagerScript> ();
		RSC = GameObject.Find ("Spawnpoint_Red").GetComponent<RedSpawnCheck> ();
		RBS = GameObject.Find ("Base_Red").GetComponent<Red_Base_Script> ();
		
		// Towers start hidden, and BuildTower switches them on as experience thresholds are
		// passed.
		for (int x = 0; x < Towers.Length; x++) {
			Towers[x].SetActive(false);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(RSC.spawn_free){
	
		// Each band passes a min and max unit index, and the integer Random.Range excludes the
		// max, so (0,2) spawns index 0 or 1.
		if(GM.enemy_exp < 1000){
			StartSpawningAge1(0,2);
		}
		
		if(GM.enemy_exp > 1001 && GM.enemy_exp < 2500){
			StartSpawningAge1(0,3);
		}
		
		if(GM.enemy_exp > 2501 && GM.enemy_exp < 4000){
			StartSpawningAge1(1,3);
		}
		
		if(GM.enemy_exp > 4001 && GM.enemy_exp < 5300){
			StartSpawningAge1(3,5);
		}
		
		if(GM.enemy_exp > 5301 && GM.enemy_exp < 6600){
			StartSpawningAge1(3,6);
		}
		
		if(GM.enemy_exp > 6601 && GM.enemy_exp < 8000){
			StartSpawningAge1(4,6);
		}}
		
		BuildTower ();
		BuildTurrets ();
		AgeManager ();
		
			
	}
	
	void StartSpawningAge1(int min, int max){
		
		if(can_spawn){
			
			StartCoroutine(Spawn_Age1 (min,max));
		}	
	}
	
	/// <summary>
	/// can_spawn stays false until the coroutine ends, so only one spawn waits at a time. The wait
	/// is a random 1 to 4 seconds, and the spawn point is checked again before instantiating.
	/// </summary>
	IEnumerator Spawn_Age1 (int min, int max){
		
		can_spawn = false;
		
		spawnRate = Random.Range (min_spawnRate, max_spawnRate);
		
		int spawnUnit = Random.Range (min, max);
		
		yield return new WaitForSeconds (spawnRate);
		
		if(RSC.spawn_free)
			Instantiate (RedUnits[spawnUnit], Spawnpoint_R.position, Spawnpoint_R.rotation);
	
		can_spawn = true;
	
	}
	
	void BuildTower(){
		
		if(GM.enemy_exp >= 400 && !Towers[0].activeSelf){
			Towers[0].SetActive(true);
		}
		
		if(GM.enemy_exp >= 7000 && !Towers[1].activeSelf){
			Towers[1].SetActive(true);
		}
		
		if(GM.enemy_exp >= 25000 && !Towers[2].activeSelf){
			Towers[2].SetActive(true);
		}
		
		if(GM.enemy_exp >= 80000 && !Towers[3].activeSelf){
			Towers[3].SetActive(true);
		}
		
	}
	
	void BuildTurrets(){
		
		// Each step requires the previous tech level. If experience jumps past several thresholds,
		// the upgrades happen one per frame, each destroying the prior turret before placing the
		// next.
		if(GM.enemy_exp >= 600 && currentTech == Tech.Level0){
			
			TurretOnSpot1 = Instantiate (Turrets[0], BuildSpots[0].position, Quaternion.identity) as GameObject;
			currentTech = Tech.Level1;
			
		}
		
		if(GM.enemy_exp >= 2000 && currentTech == Tech.Level1){
		
			Destroy (TurretOnSpot1);
			TurretOnSpot1 = Instantiate (Turrets[1], BuildSpots[0].position, Quaternion.identity) as GameObject;
			currentTech = Tech.Level2;
			
		}
		
		if(GM.enemy_exp >= 3200 && currentTech == Tech.Level2){
		
			Destroy (TurretOnSpot1);
			TurretOnSpot1 = Instantiate (Turrets[2], BuildSpots[0].position, Quaternion.identity) as GameObject;
			currentTech = Tech.Level3;
		}
		
	}
	
	void AgeManager(){
		
		// Going from age 1 to 2 swaps the base and tower geometry and plays the upgrade sound. It
		// also raises base health, and UpgradeHealth reads the age after it has been incremented.
		if(GM.enemy_exp > 4000 && GM.enemy_age == 1){
			GM.enemy_age++;
			CBGS = GameObject.Find ("StoneAgeComputerBase").GetComponentInChildren<CompBaseGeoSwitch>();
			CBGS.SetBaseGeometry ();
			RBS.UpgradeHealth();
			
			for (int x = 0; x < Towers.Length; x++) {
				Towers[x].GetComponent<CompTowerGeoSwitch>().SetTowerGeometry ();
			}
			
			thesound.clip = ageupgrade;
			thesound.Play ();
			
		}
		
		if(GM.enemy_exp > 8000 && GM.enemy_age == 2){
			Application.LoadLevel(5);
		}
		
		if(GM.enemy_exp > 16000 && GM.enemy_age == 3){
			GM.enemy_age += 1;	
		}
		
		if(GM.enemy_exp > 32000 && GM.enemy_age == 4){
			GM.enemy_age += 1;
		}
		
		if(GM.enemy_exp > 64000 && GM.enemy_age == 5){
			GM.enemy_age += 1;
		}
		
		
	}
}
