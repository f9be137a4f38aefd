using UnityEngine;

public class Red_Bullet_ScriptA : MonoBehaviour {


	public int damage; //How much damage does this bullet have?
	public float flydistance; //How far did the bullet fly?
	public float maxflydistance = 8.0f; //How far is this bullet allowed to fly (1 = 1 unit of flydistance)?
	public float bullet_speed = 7.0f; //How fast does the bullet travel (1 = 1 unit of flydistance per sec.)?
	public GameObject ExplodeObject; //Place the particle effect here
	private Green_UnitA_Script EnemyScript;
	private Green_Base_Script EnemyBaseScript;


	//Updated every Frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime * bullet_speed);
		flydistance += Time.deltaTime * bullet_speed;
		if (flydistance >= maxflydistance) {
			Explode ();		
		}
	}


	void OnTriggerEnter(Collider other){
		if (other.tag == "green") 
		{
			EnemyScript = other.GetComponent<Green_UnitA_Script>();
			EnemyScript.TakeDamage(damage);	
			Explode();
		}
		if (other.tag == "green_base") 
		{
			EnemyBaseScript = other.GetComponent<Green_Base_Script>();
			EnemyBaseScript.base_damaged_total += damage;
			Explode();
		}
	}

	void Explode(){
		Destroy (gameObject);
	}

}
