using UnityEngine;

public class GreenTurret_BulletA_Script : MonoBehaviour {


	public int damage; //How much damage does this bullet have?
	public float flydistance; //How far did the bullet fly?
	public float maxflydistance = 8.0f; //How far is this bullet allowed to fly (1 = 1 unit of flydistance)?
	public float bullet_speed = 7.0f; //How fast does the bullet travel (1 = 1 unit of flydistance per sec.)?
	public GameObject ExplodeObject; //Place the particle effect here
	private Red_UnitA_Script EnemyScript;
	private Red_Base_Script EnemyBaseScript;


	//Updated every Frame
	void Update () {
		transform.Translate (Vector3.right * Time.deltaTime * bullet_speed);
	}


	void OnTriggerEnter(Collider other){
		if (other.tag == "red") 
		{
			EnemyScript = other.GetComponent<Red_UnitA_Script>();
			EnemyScript.TakeDamage(damage);	
			Explode();
		}
	}

	void Explode(){
		Destroy (gameObject);
	}

}
