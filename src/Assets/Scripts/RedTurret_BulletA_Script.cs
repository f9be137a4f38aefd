/*
 * Bullet that moves along its local right axis each frame. On touching a green unit or the green
 * base it applies its damage to that target and destroys itself.
 */
using UnityEngine;

public class RedTurret_BulletA_Script : MonoBehaviour {

	public int damage;
	public float maxflydistance = 8.0f;
	public float flydistance;

	public float bullet_speed = 7.0f;
	public GameObject ExplodeObject;
	
	private Green_UnitA_Script EnemyScript;
	private Green_Base_Script EnemyBaseScript;
	
	void Update(){
	
		transform.Translate (Vector3.right*Time.deltaTime*bullet_speed);
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "green"){
			
			EnemyScript = other.GetComponent<Green_UnitA_Script>();
			EnemyScript.TakeDamage(damage);
			Explode ();
			
		}
		
		if(other.tag == "green_base"){
			EnemyBaseScript = other.GetComponent<Green_Base_Script>();
			// The base takes damage by having its running total raised directly, not through a
			// method call.
			EnemyBaseScript.base_damaged_total += damage;
			Explode();
		}
		
	}
	
	void Explode(){
		Destroy (gameObject);
	}
}
