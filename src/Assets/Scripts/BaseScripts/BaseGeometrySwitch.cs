/*
 * Shows only the base model whose index equals the player's age, on Awake or whenever called
 * again.
 */
using UnityEngine;

public class BaseGeometrySwitch : MonoBehaviour {

  public GameObject[] Bases;

  GameManagerScript GM;

	void Awake()
	{
			GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
      SetBaseGeometry();
	}


	public void SetBaseGeometry()
	{
		// Starts at 1, so Bases[0] is never changed.
		for(int i = 1; i < Bases.Length; i++)
		{
			if(i == GM.age)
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
