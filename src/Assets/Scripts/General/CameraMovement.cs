/*
 * Pans the main camera sideways while an on-screen left or right button is held. The press and
 * release methods only set flags. Update moves the camera each frame at CameraSpeed units per
 * second while its x position is within the ±7 limits.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	
	public float CameraSpeed = 15.0f;
	private bool buttonHoldRight = false;
	private bool buttonHoldLeft = false;

	public void Update () {

		if (buttonHoldLeft == true) {
			// The limit is checked before moving, so the camera can pass -7 by up to one frame's
			// step, e.g. 15 * 0.02 = 0.3 units. The right side at +7 behaves the same way.
			if(Camera.main.transform.position.x >= -7.0f)
			{
				Camera.main.transform.Translate(Vector3.left * CameraSpeed * Time.deltaTime);
			}
		}
		if (buttonHoldRight == true) {
			if(Camera.main.transform.position.x <= 7.0f)
			{
				Camera.main.transform.Translate(Vector3.right * CameraSpeed * Time.deltaTime);
			}
		}
	}

	public void ButtonPressedRight()
	{
		buttonHoldRight = true;
	}

	public void ButtonReleasedRight()
	{
		buttonHoldRight = false;
	}
	
	public void ButtonPressedLeft()
	{
		buttonHoldLeft = true;
	}
	
	public void ButtonReleasedLeft()
	{
		buttonHoldLeft = false;
	}
}
