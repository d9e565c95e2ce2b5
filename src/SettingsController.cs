/*
 * Pop-out settings menu. The settings button toggles the menu open or closed with rotation and
 * position tweens on its four buttons, and choosing sound, replay or home closes it. The sound
 * toggle is set from SoundController's mute state at start, and its value is passed back to
 * SoundController on click.
 */
using UnityEngine;

public class SettingsController : MonoBehaviour {

	public GameObject settingsGO;
	public GameObject replayGO;
	public GameObject homeGO;
	public GameObject soundGO;

	/// <summary>
	/// Tracks open state; each click handler that closes the menu also sets it false, so the next
	/// settings tap opens it.
	/// </summary>
	bool isMenuOpen = false;


	// Use this for initialization
	void Start () {

		InitSound ();

	}

	#region Click Methods
	public void OnClickSettings ()
	{
		SoundController.PlayTapFX();

		if (!isMenuOpen)
			OpenSettingsMenu ();
		else
			CloseSettingsMenu ();

		// Flipped after the tween choice, so a closed menu opens on this tap.
		isMenuOpen = !isMenuOpen;
	}

	public void OnClickSound()
	{
		CloseSettingsMenu ();
		isMenuOpen = false;
		// Passes the Toggle's isOn as read at click time, where true means sound on.
		toggleSound (soundGO.GetComponent<UnityEngine.UI.Toggle> ().isOn);
		SoundController.PlayTapFX();
	}

	public void OnClickReplay()
	{
		SoundController.PlayTapFX();
		CloseSettingsMenu ();
		isMenuOpen = false;
    }

    public void OnClickHome()
	{
		SoundController.PlayTapFX();
		CloseSettingsMenu ();
		isMenuOpen = false;
		AdController.SharedInstance().ShowBestFullscreenAd();
	}

	#endregion

	#region Animations
	public void OpenSettingsMenu ()
	{
		// The settings button only rotates, while the other three both rotate and move.
		settingsGO.GetComponent<TweenRotation> ().PlayForward ();
		replayGO.GetComponent<TweenRotation> ().PlayForward ();
		homeGO.GetComponent<TweenRotation> ().PlayForward ();
		soundGO.GetComponent<TweenRotation> ().PlayForward ();

		replayGO.GetComponent<TweenPosition> ().PlayForward ();
		homeGO.GetComponent<TweenPosition> ().PlayForward ();
		soundGO.GetComponent<TweenPosition> ().PlayForward ();
	}
	
	public void CloseSettingsMenu ()
	{
		settingsGO.GetComponent<TweenRotation> ().PlayReverse ();
		replayGO.GetComponent<TweenRotation> ().PlayReverse ();
		homeGO.GetComponent<TweenRotation> ().PlayReverse ();
		soundGO.GetComponent<TweenRotation> ().PlayReverse ();
		
		replayGO.GetComponent<TweenPosition> ().PlayReverse ();
		homeGO.GetComponent<TweenPosition> ().PlayReverse ();
		soundGO.GetComponent<TweenPosition> ().PlayReverse ();
	}

	#endregion

	#region SoundController
	void InitSound(){
		// The toggle shows on when SoundController is not muted.
		bool isOn = !SoundController.SharedController ().isMute;
		soundGO.GetComponent<UnityEngine.UI.Toggle> ().isOn = isOn;
	}

	void toggleSound(bool isEnabled){
		SoundController.toggleSound(isEnabled);
	}
	#endregion
}
