/*
 * Destroys any object tagged Bullet as soon as it leaves this object's trigger volume.
 */
using UnityEngine;

public class DestroyByBoundry : MonoBehaviour {

	void OnTriggerExit(Collider other){
		if (other.tag == "Bullet") {
			Destroy(other.gameObject);
		}
	}
}
