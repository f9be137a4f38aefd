/*
 * Shows only the base model whose index equals GM.enemy_age, on Awake or whenever called again;
 * Bases[0] is never changed.
 */
using UnityEngine;

public class CompBaseGeoSwitch : MonoBehaviour {

  public GameObject[] Bases;

  GameManagerScript GM;

	void Awake()
	{
			GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
      SetBaseGeometry();
	}


	public void SetBaseGeometry()
	{
		for(int i = 1; i < Bases.Length; i++)
		{
			if(i == GM.enemy_age)
			{
				Bases[i].SetActive(true);
			}
			else
			{
				Bases[i].SetActive(false);
			}
		}
	}
}
