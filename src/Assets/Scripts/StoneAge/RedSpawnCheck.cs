using UnityEngine;

public class RedSpawnCheck : MonoBehaviour {

	public bool spawn_free = true;

	void OnTriggerEnter(Collider other) {
		if (other.tag == "red_feeler" || other.tag == "red") //if somebody is on this spot
		{ 					
			spawn_free = false; //not free anymore
		}
	}
	

	void OnTriggerStay(Collider other) {
		if (other.tag == "red_feeler" || other.tag == "red") 
		{
			spawn_free = false;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "red_feeler" || other.tag == "red") //if somebody is leaving
		{ 
			spawn_free = true; //spot is free again
		}
	}
}
