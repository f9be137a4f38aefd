using UnityEngine;

public class CameraSwipe : MonoBehaviour {
	
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
