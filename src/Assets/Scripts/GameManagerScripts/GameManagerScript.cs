/*
 * Holds the money, experience and age of both sides for other scripts to read and change. It
 * writes money and exp to the two Text labels every frame and adds 5 to enemy_exp every 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameManagerScript : MonoBehaviour {

	public int money = 1000;
	public int enemy_money = 1000;
	public int exp;
	public int enemy_exp;
	public int age = 1;
	public int enemy_age = 1;
  public Text Tgold;
  public Text Texp;

	void Awake()
	{
		// -1 is SleepTimeout.NeverSleep, keeping the screen awake.
		Screen.sleepTimeout = -1;
		Application.runInBackground = true;
	}

  	// Use this for initialization
  void Start () {
	StartCoroutine(GetEnemyEXP());
  
	}
	
	// Update is called once per frame
	void Update () {
		Tgold.text = money.ToString()+ " $";
		Texp.text = exp.ToString()+ " xp";
	}

	IEnumerator GetEnemyEXP()
	{
		while (true)
		{
			yield return new WaitForSeconds(2f);
			enemy_exp += 5;
		}
	}

}
