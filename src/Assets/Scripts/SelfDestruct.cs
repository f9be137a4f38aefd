using UnityEngine;

public class SelfDestruct : MonoBehaviour {

	float Seconds = 0.8f;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, Seconds);
	}
}
