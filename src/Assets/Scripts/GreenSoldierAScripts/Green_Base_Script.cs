/*
 * Tracks a base's health as its maximum minus the damage it has taken so far. Each frame it
 * recomputes this value, shows it as text and sizes the bar to match, and it loads scene 3 once
 * health is gone. UpgradeHealth raises the maximum according to the game manager's age.
 */
using UnityEngine.UI;
using UnityEngine;

public class Green_Base_Script : MonoBehaviour {

public float current_base_health;

	public int base_health = 4000;
	public int base_damaged_total;
  public Text HpText;
  public GameObject HpBar;
  private GameManagerScript GM;
	


	// Use this for initialization
	
	void Awake()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
	}
	void Update()
	{
    // Damage is kept as a separate total, so a new base_health from UpgradeHealth keeps the damage
    // already taken, e.g. 4000 with 1000 damage shows 3000, and after an upgrade to 13000 it shows
    // 12000.
    current_base_health =   base_health - base_damaged_total;
    HpText.text = current_base_health.ToString();
    // current_base_health is a float, so this division is not truncated: 3000 / 4000 gives 0.75.
    SetVisualHealth(current_base_health / base_health,current_base_health);

	}
		
		
	public void TakeDamage(int amount)
	{
		base_damaged_total += amount;
		

	}
	

	
	
	
	
	public void UpgradeHealth()
	{
		// Any age outside 1 to 7 leaves base_health unchanged.
		switch (GM.age) 
		{
		case 1:
			base_health = 3900;
			break;
		case 2:
			base_health = 13000;
			break;
		case 3:
			base_health = 26000;
			break;
		case 4:
			base_health = 52000;
			break;
		case 5:
			base_health = 104000;
			break;
		case 6:
			base_health = 208000;
			break;
			
		case 7:
			base_health = 416000;
			break;
		}
		
		
	}
	
	public void SetVisualHealth(float normalizedHealth, float showHP)
	{
    if (current_base_health > 0)
    {
		HpBar.transform.localScale = new Vector3(Mathf.Clamp(normalizedHealth,0f,1f), HpBar.transform.localScale.y, HpBar.transform.localScale.z);}
    else
    {
      // At zero or below, scene index 3 is loaded and the bar is not resized.
      Application.LoadLevel(3);
    }
  }

	


}
