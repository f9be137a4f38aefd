/*
 * Controls a red unit of melee or ranged type. For ranged units, Update casts a ray to the left to
 * decide whether to shoot. The unit walks forward unless a green unit, the green base or a
 * red_feeler trigger is in range; trigger callbacks set those flags and the targets. Each kind of
 * attack is a named coroutine guarded by its own flag, so only one of each runs at a time. On
 * death the attacks stop, GameManagerScript gains experience and money, and the object is
 * destroyed after half a second.
 */
using UnityEngine;
using System.Collections;

public class Red_UnitA_Script : MonoBehaviour {

	public GameObject HealthBar;
	
	public int health = 90;
	public int min_damage = 10;
	public int max_damage = 16;
	public int get_money = 180;
	public int get_exp = 120;
	public int population = 1;
	public float speed = 2.0f;
	
	private float total_health;
	
	private GameObject gameManager;
	private GameManagerScript GM;
	
	private Green_UnitA_Script EnemyScript;
	private Green_Base_Script EnemyBaseScript;

	public enum UnitTypes{Mellee, Ranged, Flying};
	public UnitTypes UnitType;
	
	
	//Attack Stuff
	private int damage;
	
	public float current_speed;
	public bool in_range, in_base_range, in_shoot_range;
	
	public float attack_speed = 1f;
	public float attack_offset = 0.25f;
	
	
	public LayerMask Opponents;
	public bool is_attacking_ranged;
	public GameObject Bullet;
	public Transform BulletSpawnPoint;
	public bool red_in_range;
	
	public bool is_attacking ;
	public bool is_attacking_base;
	
	public bool get_destroyed;
	
	public AudioClip gethitclip, deathclip, attackclip;
	private AudioSource redAudio;
	
	private Animator anim;
	
	// Use this for initialization
	void Awake () {
		
	
		gameManager = GameObject.Find ("GameManager");
		GM = gameManager.GetComponent<GameManagerScript> ();
		
		redAudio = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		
		anim.SetBool ("IsWalking", true);
		
		// Kept as a float so that health/total_health divides in floating point; for example, 45
		// of 90 gives 0.5 for the bar.
		total_health = health;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(UnitType == UnitTypes.Ranged){
			Ray ShootRay = new Ray (transform.position, Vector3.left);
			
			RaycastHit raycastHit;
			
			// Only colliders on the Opponents layers within 6 units count. A hit that isn't tagged
			// green or green_base leaves in_shoot_range unchanged.
			if(Physics.Raycast(ShootRay, out raycastHit, 6f, Opponents)){
				Debug.DrawLine (ShootRay.origin, raycastHit.point, Color.blue);

				if(raycastHit.collider.tag == "green" || raycastHit.collider.tag == "green_base"){
					in_shoot_range = true;
					anim.SetBool ("IsAttacking", true);
				}
				
			}else{
				in_shoot_range = false;
				anim.SetBool ("IsAttacking", false);
			}
		
		}
		
		
		
		
		if(in_shoot_range){
			EnableShoot ();
		}
		
		// Any one of the three range flags, including contact with a red_feeler trigger, halts
		// movement.
		if(!in_range && !red_in_range && !in_base_range){
			move ();
		}
	
		
	}
	
	public void TakeDamage(int amount){
	
		health -= amount;
		SetHealthVisual (health/total_health);
		
		if(health <= 0){
			
			EnableDestroy ();
		}
	}
	
	void move(){
		current_speed = speed;
		
		transform.Translate (Vector3.forward*current_speed*Time.deltaTime);
		
	}
	
	void EnableDestroy(){
		
		if(!get_destroyed){
			// get_destroyed stops a second death coroutine from starting while hits keep arriving
			// during the half-second delay, so the rewards are paid once.
			StartCoroutine ("Destroy_me");
		}
	}
	
	IEnumerator Destroy_me(){
		
		get_destroyed = true;
		
		// Stopping these by name works because they were started through the string overload of
		// StartCoroutine.
		StopCoroutine ("attack");
		StopCoroutine ("ranged_attack");
		StopCoroutine ("attack_base");
		
		transform.position = new Vector3 (3f, 3f, 3f);
		

		GM.exp += get_exp;
		GM.money += get_money;
	
		redAudio.clip = deathclip;
		redAudio.Play ();
		
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
		
		get_destroyed = false;
		
		
		
	}
	
	void EnableShoot(){
		
		if(!is_attacking_ranged){
			StartCoroutine ("ranged_attack");
		}
		
	}
	
	IEnumerator ranged_attack(){
		
		is_attacking_ranged = true;
		
		yield return new WaitForSeconds (attack_speed);
		
		redAudio.clip = attackclip;
		redAudio.Play ();
		
		// The integer Random.Range excludes the max, so the defaults roll 10 to 15 damage.
		damage = Random.Range (min_damage, max_damage);
		
		GameObject newBullet = Instantiate (Bullet, BulletSpawnPoint.position, BulletSpawnPoint.rotation) as GameObject;
		// The rolled damage is stored on the spawned bullet's component rather than applied here.
		newBullet.GetComponent<Red_Bullet_ScriptA>().damage = damage;
		

		
		
		yield return new WaitForSeconds (attack_offset);
		
		is_attacking_ranged = false;
		
		
	}
	
	void EnableAttack(){
		
		if(!is_attacking){
			StartCoroutine ("attack");
		}
	}
	
	IEnumerator attack(){
			is_attacking = true;
		
		
		yield return new WaitForSeconds (attack_speed);
		
		redAudio.clip = attackclip;
		redAudio.Play ();
		
		damage = Random.Range (min_damage, max_damage);
		
		// The target can be destroyed during the wait, so it is checked before damage is applied.
		if(EnemyScript)
			EnemyScript.TakeDamage (damage);
		
		
		yield return new WaitForSeconds (attack_offset);
		is_attacking = false;
	
	}
	
	void EnableBaseAttack(){
		
		if(!is_attacking_base){
			StartCoroutine ("attack_base");
		}
	}
	
	IEnumerator attack_base(){
			is_attacking_base = true;
		
		
		yield return new WaitForSeconds (attack_speed);
		
		redAudio.clip = attackclip;
		redAudio.Play ();
		
		damage = Random.Range (min_damage, max_damage);
		
		EnemyBaseScript.base_damaged_total += damage;
		
		
		yield return new WaitForSeconds (attack_offset);
		is_attacking_base = false;
	
	}
	void OnTriggerEnter(Collider other){
	
		if(other.tag == "green"){
		
			in_range = true;
			EnemyScript = other.GetComponent<Green_UnitA_Script>();
			
		}
		if(other.tag == "green_base"){
			in_base_range = true;
			EnemyBaseScript = other.GetComponent<Green_Base_Script>();
		}
	
	}
	
	/// <summary>
	/// Melee attacks start from Stay rather than Enter, so a new attack cycle begins each time the
	/// previous one finishes while the target remains. The flag in EnableAttack prevents
	/// overlapping cycles.
	/// </summary>
	void OnTriggerStay(Collider other){
		
		if(other.tag == "green"){
			
			if(UnitType == UnitTypes.Mellee){
				EnableAttack ();
				anim.SetBool ("IsAttacking", true);
			}
		}
		
		if(other.tag == "red_feeler"){
			red_in_range = true;
			anim.SetBool ("IsWalking", false);
		}
		
		if(other.tag == "green_base"){
			in_base_range = true;
			if(UnitType == UnitTypes.Mellee){
				EnableBaseAttack ();
				anim.SetBool ("IsAttacking", true);
			}
		}
		
	}
	
	
	void OnTriggerExit(Collider other){
		
		if(other.tag == "green"){
			in_range = false;
			anim.SetBool ("IsWalking", true);
			anim.SetBool ("IsAttacking", false);
		}
		
		if(other.tag == "green_base"){
			in_base_range = false;
			anim.SetBool ("IsAttacking", false);
		}
		
		if(other.tag == "red_feeler"){
			red_in_range = false;
			anim.SetBool ("IsWalking", true);
		}
		
		// Leaving any trigger clears in_shoot_range; the raycast in the next Update sets it again
		// if a target is still in line.
		in_shoot_range = false;
	}
	
	public void SetHealthVisual(float healthNormalized){
		
		HealthBar.transform.localScale = new Vector3 (Mathf.Clamp (healthNormalized, 0f,1f), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
	}
}
