using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
	public Camera mainCamera;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(transform.position + mainCamera.transform.rotation * Vector3.back,
		                 mainCamera.transform.rotation * Vector3.up);

	}
}
