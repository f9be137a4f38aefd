using UnityEngine;

public class Green_Range_Check : MonoBehaviour {
	Green_UnitA_Script GUA_Script;
	// Use this for initialization
	 void Awake () 
	{
		GUA_Script = GetComponentInParent<Green_UnitA_Script>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
