/*
 * Screen for choosing the dress-up or dish-washing game. Picking a game creates its screen and
 * hides this one, and Back or Escape returns to the main menu. Hiding deactivates the object only
 * after timeToToggleScreenOnOff has passed. lockTouch lets one choice through until ShowMyself
 * resets it.
 */
using UnityEngine;
using System.Collections;

public class ModeSelectionScreen : MonoBehaviour {

	bool lockTouch = false;

	public MainMenuScreen mainMenuScreen;
	public GameObject backbutton;

	public float timeToToggleScreenOnOff = 2.0f;

	Coroutine deactivateRoutine;


	void OnEnable() {
		// The on-screen back button is shown on platforms other than Android, where Update's
		// Escape key check does the same as Back.
		if(UnityEngine.Application.platform != RuntimePlatform.Android)
			backbutton.SetActive(true);

		AdController.SharedInstance().HideAdmobBanner();
	}
	
	public void OnClickDressUp ()
	{
		if (!lockTouch)
		{
			lockTouch = true;
			SoundController.PlayTapFX();
			DressupScreen.InstantiateMyself ();
			HideMyself ();
		}
	}
	
	public void OnClickDishWashing ()
	{
		if (!lockTouch)
		{
			lockTouch = true;
			SoundController.PlayTapFX();
			DishWashingScreen.InstantiateMyself ();
			HideMyself ();
		}
	}

	public void OnClickBack ()
	{
		if (!lockTouch)
		{
			lockTouch = true;
			SoundController.PlayTapFX();
			HideMyself ();
			mainMenuScreen.ShowMySelf ();
		}
	}

	void Update(){
		if (!lockTouch)
		if (Input.GetKeyDown (KeyCode.Escape)) {
			lockTouch = true;
			HideMyself ();
			mainMenuScreen.ShowMySelf ();
		}
	}
	public void ShowMyself ()
	{
		lockTouch = false;
		// Stops a pending delayed deactivation, so a screen that is hidden and shown again within
		// the delay stays active.
		if (deactivateRoutine != null)
			StopCoroutine (deactivateRoutine);
		this.gameObject.SetActive (true);
		transform.SetAsLastSibling ();
		GetComponent<TweenPosition> ().ResetAndPlayForward ();

		// Children are looked up by the exact names "DressUpButton" and "DishWasingButton".
		transform.Find ("DressUpButton").GetComponent<TweenScale> ().ResetAndPlayForward ();
		transform.Find ("DishWasingButton").GetComponent<TweenScale> ().ResetAndPlayForward ();
	}
	
	public void HideMyself ()
	{
		TurnOffButtonAnimations ();
		// Keeps the coroutine so that ShowMyself can cancel it.
		deactivateRoutine = StartCoroutine (deactivateGameObject ());
	}

	IEnumerator deactivateGameObject ()
	{
		yield return new WaitForSeconds (timeToToggleScreenOnOff);
		this.gameObject.SetActive (false);
	}

	public void TurnOnButtonAnimations ()
	{
		transform.Find ("DressUpButton").GetComponent<Animator> ().enabled = true;
		transform.Find ("DishWasingButton").GetComponent<Animator> ().enabled = true;
	}
	
	void TurnOffButtonAnimations ()
	{
		transform.Find ("DressUpButton").GetComponent<Animator> ().enabled = false;
		transform.Find ("DishWasingButton").GetComponent<Animator> ().enabled = false;
	}
}
