/*
 * A soldier that walks forward until it meets a red unit, a red base or another green unit's
 * feeler. Melee units attack while inside a red trigger, and ranged units fire bullets while a
 * raycast 6 units to the right hits a red target. Each attack is a coroutine guarded by its own
 * bool, so only one of each kind runs at a time. Each attack waits attack_speed, rolls damage,
 * applies it, then waits attack_offset before the next one can start. On death it adds its reward
 * to the game manager's enemy totals, plays the death clip and is destroyed half a second later.
 */
using UnityEngine;
using System.Collections;


public class Green_UnitA_Script : MonoBehaviour 
{
	public GameObject HealthBar;

	/// <summary>
	/// Starting health, kept in Awake so the health bar can be shown as a fraction of it.
	/// </summary>
	float total_health;
  GameObject gameManager;
	GameManagerScript GM;
	public enum UnitTypes{Mellee,Ranged,Flying};
	public UnitTypes UnitType;
	public int health = 90;
	/// <summary>
	/// Holds the most recent damage roll from any of the attack coroutines.
	/// </summary>
	int damage;
	public int min_damage = 10;
	public int max_damage = 16;
  public int get_money = 180;
	public int get_exp = 120;
	public int population = 1;
	public float speed = 2f;
	public float current_speed;
	public float attack_speed = 1.0f;
	public float attack_offset = 0.25f;
	public bool in_range;
	public bool in_base_range;
	public bool in_shoot_range;
	public LayerMask Opponents;
	public bool is_attacking_ranged;
	public GameObject Bullet;
	public Transform BulletSpawnPoint;
	public bool green_in_range;
	Red_UnitA_Script EnemyScript;
	Red_Base_Script EnemyBaseScript;
	public bool is_attacking;
	public bool is_attacking_base;
	public bool get_destroyed;

	public AudioClip gethitclip;
	public AudioClip deathclip;
	public AudioClip attackclip;
	AudioSource greenAudio;
	// Use this for initialization
	Animator anim;
	void Awake()
	{
    gameManager = GameObject.Find("GameManager");
    GM = gameManager.GetComponent<GameManagerScript>();
		greenAudio = GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
		anim.SetBool("IsWalking", true);

		total_health = health;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(UnitType == UnitTypes.Ranged)
		{
			// The ray always points along world right, whatever way the unit faces, and the
			// raycast only hits layers in Opponents.
			Ray ray = new Ray(transform.position, Vector3.right);
			Debug.DrawRay(ray.origin, ray.direction, Color.red);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 6f, Opponents))
			{
				Debug.DrawLine(ray.origin, hit.point, Color.blue);
				// A hit on an Opponents collider with some other tag leaves in_shoot_range as it
				// was.
				if(hit.collider.tag == "red"|| hit.collider.tag == "red_base")
				{
				
					in_shoot_range = true;
					anim.SetBool("IsAttacking", true);
				}		
			}
			else
			{
				in_shoot_range = false;
				anim.SetBool("IsAttacking", false);
			}
		}
		if(in_shoot_range == true)
		{
			EnableShoot();
		}
		
		// Any one of the three contact flags stops the walk.
		if(in_range == false && green_in_range == false && in_base_range == false)
		{
			move();
		}

	}
		

	
	public void TakeDamage(int amount)
	{
		health -= amount;
		// health is an int and total_health a float, so 45 / 90 gives 0.5.
		SetHealthVisual(health / total_health);

		if (health <= 0)
		{

			EnableDestroy();
		}
	}
	
	void move ()
	{
		current_speed = speed;
		transform.Translate(Vector3.forward * current_speed * Time.deltaTime);
		
		
	}
	void EnableDestroy()
	{
		// The flag blocks a second coroutine, and a second reward, when more hits land during the
		// half-second delay.
		if(get_destroyed == false)
		{
			StartCoroutine("Destroy_me");
		}
	}
	
	IEnumerator Destroy_me()
	{
		get_destroyed = true;
		// These names match the string names used to start the attacks, so any attack still
		// running stops here.
		StopCoroutine("attack");
		StopCoroutine("ranged_attack");
		StopCoroutine("attack_base");
		transform.position = new Vector3(-3f, 3f, 3f);
    GM.enemy_exp += get_exp;
    GM.enemy_money += get_money;
		greenAudio.clip = deathclip;
		greenAudio.Play();
		yield return new WaitForSeconds (0.5f);
		Destroy (gameObject);
		get_destroyed = false;

	}
	
	void EnableShoot()
	{
		if(is_attacking_ranged == false)
		{
			StartCoroutine("ranged_attack");
		}
	}
	
	IEnumerator ranged_attack()
	{
		is_attacking_ranged = true;
		
		yield return new WaitForSeconds(attack_speed);
		greenAudio.clip = attackclip;
		greenAudio.Play();
		// With int arguments the top value is excluded, so 10 and 16 give 10 to 15.
		damage = UnityEngine.Random.Range(min_damage,max_damage);
		GameObject newBullet = Instantiate(Bullet, BulletSpawnPoint.position, BulletSpawnPoint.rotation) as GameObject;
		// The bullet prefab must carry Green_Bullet_ScriptA, because the rolled damage goes onto
		// it.
		newBullet.GetComponent <Green_Bullet_ScriptA > ().damage = damage;

		yield return new WaitForSeconds(attack_offset);
		is_attacking_ranged = false;
		
		
	}
	
	void EnableAttack()
	{
		if(is_attacking == false)
		{
			StartCoroutine ("attack");
		}
	}

	IEnumerator attack()
	{
		is_attacking = true;
		
		yield return new WaitForSeconds(attack_speed);
		greenAudio.clip = attackclip;
		greenAudio.Play();
		damage = UnityEngine.Random.Range(min_damage,max_damage);
		
		// The target may have been destroyed during the wait, and Unity's null test skips it then.
		if(EnemyScript)
			EnemyScript.TakeDamage (damage);
		yield return new WaitForSeconds(attack_offset);
		is_attacking = false;
		
		
	}
	
	void EnableBaseAttack()
	{
		if(is_attacking_base == false)
		{
			StartCoroutine ("attack_base");
		}
	}
	
	IEnumerator attack_base()
	{
		is_attacking_base = true;
		
		yield return new WaitForSeconds(attack_speed);
		greenAudio.clip = attackclip;
		greenAudio.Play();
		damage = UnityEngine.Random.Range(min_damage,max_damage);
		// Adds to the base's damage total directly instead of calling its TakeDamage.
		EnemyBaseScript.base_damaged_total = EnemyBaseScript.base_damaged_total+ damage;
		yield return new WaitForSeconds(attack_offset);
		is_attacking_base = false;
		
		
	}
		
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "red")
		{
			in_range = true;
			EnemyScript = other.GetComponent<Red_UnitA_Script>();
		}
		if (other.tag == "red_base")
		{
			
			in_base_range = true;
      EnemyBaseScript = other.GetComponent<Red_Base_Script>();
		}
		
	}
	
	/// <summary>
	/// This runs on every physics step while overlapping, and the is_attacking flags keep the
	/// attacks from stacking.
	/// </summary>
	void OnTriggerStay(Collider other)
	{

		if (other.tag == "red" && UnitType == UnitTypes.Mellee)
			{ 

				EnableAttack();
			anim.SetBool("IsAttacking", true);
		}
		if (other.tag == "green_feeler")
		{
			green_in_range = true;
			
			anim.SetBool("IsWalking", false);
		}
		if (other.tag == "red_base")
		{
			in_base_range = true;
			if (UnitType == UnitTypes.Mellee)
			{
              
				EnableBaseAttack();
				anim.SetBool("IsAttacking", true);
			}
		}
		
	}
	
		
	
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "red")
		{
			in_range = false;
			anim.SetBool("IsWalking", true);
			anim.SetBool("IsAttacking", false);
		}
		if (other.tag == "red_base")
		{
			in_base_range = false;
			anim.SetBool("IsAttacking", false);
		}
		if (other.tag == "green_feeler")
		{
			green_in_range = false;
			anim.SetBool("IsWalking", true);
		}
		// Leaving any trigger clears this flag, and the raycast in Update sets it again on the
		// next frame if a target is still in line.
		in_shoot_range = false;
      
	}


public void SetHealthVisual(float healthNormalized)
	{

	// The bar's x scale is clamped to 0 to 1, so overkill damage never flips it.
	HealthBar.transform.localScale = new Vector3(Mathf.Clamp(healthNormalized,0f,1f), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
}

}
