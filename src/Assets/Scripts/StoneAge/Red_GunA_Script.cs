using UnityEngine;
using System.Collections;

public class Red_GunA_Script : MonoBehaviour {
	
	public Transform GunBase;	
	private int damage;
	public Transform myTarget;
	public GameObject Bullet;
	public Transform BulletSpawnPoint;
	private float rotateSpeed = 8.0f;
	
	public int min_damage = 15; //damage minimum
	public int max_damage = 26; //damage maximum
	public bool can_shoot = true;
	public float shoot_speed = 0.5f; //How fast do the guns can shoot "0.5" = the tower can shoot two times per second.
	
	

	void Start () {
	}
	
	// Update is called every frame
	void Update () {
		if (myTarget) {
			// Aims for this Object
			Quaternion lookat = Quaternion.LookRotation (GunBase.position - myTarget.position); //Calculates the newly needed rotation.
			lookat.x = 0f;
			lookat.y = 0f;
			// Show the Gun how to rotate and set the speed of rotation.
			GunBase.rotation = Quaternion.Slerp(GunBase.rotation, lookat, Time.deltaTime * rotateSpeed);
			EnableShoot();
		}
	}
	
	void EnableShoot() {
		if (can_shoot) {
			StartCoroutine("Shoot");
		}
	}
	
	void CalculateAimPosition(Vector3 targetPos) {
		
	}
	
	IEnumerator Shoot() {
		can_shoot = false;
		damage = Random.Range (min_damage, max_damage); //Decides how much damage this shot will have
		GetComponent<AudioSource> ().Play ();
		GameObject newBullet = Instantiate (Bullet, BulletSpawnPoint.position, BulletSpawnPoint.rotation) as GameObject; //Shoots a bullet here
		newBullet.GetComponent<RedTurret_BulletA_Script> ().damage = damage; //Hands the damage number over to the bullet
		yield return new WaitForSeconds (shoot_speed);
		can_shoot = true;
	}
	
	void OnTriggerStay (Collider other) 
	{ //When an enemy comes into the Radius of the gun
		if (other.gameObject.tag == "green" && !myTarget) 
		{
			myTarget = other.gameObject.transform; //Locks 
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.transform == myTarget) 
		{
			myTarget = null;
		}
	}
}
