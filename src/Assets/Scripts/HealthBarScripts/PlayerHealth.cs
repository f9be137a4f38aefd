/*
 * Starts a health value at its maximum, then takes 2 from it every second and shrinks the bar to
 * match.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
  public float max_Health = 100.0f;
  public float cur_Health ;

  public GameObject healthBar;

	// Use this for initialization
	void Start () {
    cur_Health = max_Health;

    // The first tick comes after 1 second, so 100 health lasts 50 ticks.
    InvokeRepeating("decreasehealth", 1.0f, 1.0f);
	}
  
	
	// Update is called once per frame
	void Update () {
}

    void decreasehealth()
  {
    cur_Health -=2.0f;
    // The fraction is not clamped, so the scale goes negative after zero.
    SetHealthBar(cur_Health / max_Health);

  }
    public void SetHealthBar(float myHealth)
  {healthBar.transform.localScale = new Vector3(myHealth, healthBar.transform.localScale.y, healthBar.transform.localScale.z);}

}
