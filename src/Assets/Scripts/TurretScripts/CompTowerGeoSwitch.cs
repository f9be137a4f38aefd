/*
 * Shows only the tower model whose index equals GM.enemy_age, on Awake or whenever called again;
 * myTowers[0] is never changed.
 */
using UnityEngine;

public class CompTowerGeoSwitch : MonoBehaviour {

  public GameObject[] myTowers;

  GameManagerScript GM;

	void Awake()
	{
			GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
      SetTowerGeometry();
	}


	public void SetTowerGeometry()
	{
		for(int i = 1; i < myTowers.Length; i++)
		{
			if(i == GM.enemy_age)
			{
        myTowers[i].SetActive(true);
			}
			else
			{
        myTowers[i].SetActive(false);
			}
		}
	}
}
