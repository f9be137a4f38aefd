/*
 * Clears spawn_free while a collider tagged green_feeler is inside this trigger and sets it again
 * when one leaves; GUI_Units checks it before spawning.
 */
using UnityEngine;

public class Green_trigger_Check : MonoBehaviour {

	public bool spawn_free = true;
	
	// Use this for initialization
	void Awake () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "green_feeler")
		{
			spawn_free = false;

		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "green_feeler")
		{
			spawn_free = false;
		}
	}
	
	void OnTriggerExit(Collider other)
	{

		if(other.tag == "green_feeler")
		{
			spawn_free = true;
		}
	
	}
}
