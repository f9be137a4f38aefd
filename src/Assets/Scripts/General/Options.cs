/*
 * Backs the options menu. Slider values go directly to the SfxVol and musicVol parameters of the
 * assigned mixer. Pausing sets the time scale to 0, and unpausing sets it back to 1, or to 2 while
 * the speed toggle is on.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class Options : MonoBehaviour {

	public AudioMixer masterMixer;
	public Toggle speedToggle;

	void Awake()
	{
		// Time scale carries over between scene loads, so it is reset here to normal speed.
		Time.timeScale = 1.0f;
	}

	public void SetSfxLvl (float sfxLvl) {
		masterMixer.SetFloat ("SfxVol", sfxLvl);
	}
	
	public void SetMusicLvl (float musicLvl) {
		masterMixer.SetFloat ("musicVol", musicLvl);
	}

	public void PauseGame()
	{
		Time.timeScale = 0.0f;
	}

	public void UnpauseGame()
	{
		if (speedToggle.isOn == true) {
						Time.timeScale = 2.0f;
				} else {
						Time.timeScale = 1.0f;
				}
	}
}
