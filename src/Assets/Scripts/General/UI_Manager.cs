/*
 * Gives UI buttons general actions: setting the IsDisplayed bool on a given Animator, loading a
 * scene by build index, quitting the application, and opening a feedback web page.
 */
using UnityEngine;

public class UI_Manager : MonoBehaviour {

	public void DisableBoolInAnimator(Animator anim) {
		anim.SetBool ("IsDisplayed", false);
	}
	public void EnableBoolInAnimator(Animator anim) {
		anim.SetBool ("IsDisplayed", true);
	}
    
	public void NavigateTo(int scene){
		Application.LoadLevel (scene);
	}
	public void ExitTheGame(){
		Application.Quit ();
	}
	
	public void Feedback()
	{
		Application.OpenURL ("http://forum.unity3d.com/threads/wip-age-of-boxes-a-base-defense-strategy-game-through-different-ages.318461/#post-2172761");
	}
}
