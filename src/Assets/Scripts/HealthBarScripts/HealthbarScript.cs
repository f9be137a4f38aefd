using UnityEngine;

public class HealthbarScript : MonoBehaviour {

	public GameObject HealthBar;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetHealthVisual(float healthNormalized)
	{
		HealthBar.transform.localScale = new Vector3(healthNormalized, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
	}
}
