/*
 * Spinning meteor that, when set against red units, damages a red-tagged collider it touches by
 * 300 and removes itself; it also removes itself on touching the ground.
 */
using UnityEngine;

public class MeteorScript : MonoBehaviour {

	public enum opponent {RedUnits, GreenUnits};
	public opponent myOpponent;
	private float rotateSpeed = 180.0f;
	private int damage = 300;
	
	void Start(){
	
	}
	
	void Update(){
	
		transform.Rotate(Vector3.right*Time.deltaTime*rotateSpeed);
		transform.Rotate(Vector3.up*Time.deltaTime*rotateSpeed);
		
	}
	
	
	void OnTriggerEnter(Collider other) {
		
		if(myOpponent== opponent.RedUnits && other.tag == "red"){
			other.GetComponent<Red_UnitA_Script>().TakeDamage(damage);
			Destroy();
		}
		if(other.tag == "ground"){
			
			Destroy ();
		}
	}
	
	void Destroy(){
		Destroy(gameObject);
	}
}
