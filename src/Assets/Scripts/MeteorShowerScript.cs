/*
 * Runs a timed meteor shower. Setting ScriptOn starts spawning a meteor every half second at a
 * randomly chosen spawn point. The countdown in Update cancels the spawning once duration runs
 * out.
 */
using UnityEngine;

public class MeteorShowerScript : MonoBehaviour {

	public bool ScriptOn;
	private float timeToWait = 0.5f;
	public bool canStart = true;
	public float duration = 10.0f;
	
	public Transform[] MeteorSpawns;
	public GameObject Meteor;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		duration -= Time.deltaTime;
		
		if(duration <= 0){
			CancelInvoke ();
			canStart = true;
			
		}
	
		if(ScriptOn){
			canStart = false;
			// Resetting to 8 seconds with 0.5 s intervals gives at most 16 meteors, at 0.5, 1.0 …
			// 8.0 s.
			duration = 8.0f;
			InvokeRepeating ("SpawnMeteors", timeToWait, timeToWait);
			ScriptOn = false;
		}
	}
	
	void SpawnMeteors(){
		
		int randomTransform = Random.Range (0, MeteorSpawns.Length);
		
		Instantiate (Meteor, MeteorSpawns[randomTransform].position, MeteorSpawns[randomTransform].rotation);
		
	}
}
