/*
 * Main menu whose buttons pop in one after another. Play hides the menu by moving it to the back
 * of its siblings, and ShowMySelf brings it forward again and re-runs the entrance. lockTouch
 * makes Play and Quit respond only once until the menu is shown again.
 */
using UnityEngine;

public class MainMenuScreen : MonoBehaviour
{
	public const string RATE_APP_URL_IOS = "https://itunes.apple.com/app/id0000000000";
	public const string RATE_APP_URL_ANDROID = "https://play.google.com/store/apps/details?id=com.example.dressupgame";
	
	public Transform[] childs;
	/// <summary>
	/// Set by Play or Quit and cleared only in ShowMySelf, so repeated taps in between are ignored.
	/// </summary>
	bool lockTouch = false;
	// Use this for initialization
	void Start ()
	{
		TweenChildren ();
	}

	void OnEnable() {
		// Only hides the banner when an AdController instance exists.
		if (AdController.SharedInstance ()!=null)
			AdController.SharedInstance ().HideAdmobBanner ();
	}
	
	public void OnClickPlay ()
	{
		if (!lockTouch)
		{
			lockTouch = true;
			SoundController.PlayTapFX();
			HideMyself ();
		}
	}

	public void OnClickMoreGames ()
	{
		SoundController.PlayFX(SoundController.SharedController().MoreFunSound);
		// Falls back to a fullscreen ad when the more-apps view is not shown.
		if(!AdController.SharedInstance().ShowChartboostMoreApps())
			AdController.SharedInstance().ShowBestFullscreenAd();

	}
	
	public void OnClickFeedback ()
	{
		SoundController.PlayFX(SoundController.SharedController().LoveYouSound);
		
		// On any platform other than Android and iPhone, the tap only plays the sound.
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL (RATE_APP_URL_ANDROID);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL (RATE_APP_URL_IOS);
		}
	}

	public void OnClickQuit ()
	{
		if (!lockTouch)
		{
			lockTouch = true;
			SoundController.PlayTapFX();
			Application.Quit ();
		}
	}

	public void ShowMySelf ()
	{
		lockTouch = false;
		TurnOffButtonAnimations ();
		// The last sibling draws above the others, which puts the menu in front; HideMyself does
		// the opposite with SetAsFirstSibling.
		transform.SetAsLastSibling ();
		GetComponent<TweenPosition> ().ResetAndPlayForward ();
		TweenChildren ();
	}

	public void TweenChildren ()
	{
		// Scale tweens start after 1.0 s and then every 0.3 s, e.g. 1.0, 1.3 and 1.6 for three
		// children.
		float delay = 1.0f;
		float delayIncrement = 0.3f;
		
		foreach (Transform child in childs)
		{
			TweenScale tweenScale = child.GetComponent<TweenScale> ();
			tweenScale.delay = delay;
			tweenScale.duration = 0.35f;
			tweenScale.ResetAndPlayForward ();
			delay += delayIncrement;
		}
	}

	public void TurnOnButtonAnimations ()
	{
		foreach (Transform child in childs)
		{
			Animator animator = child.GetComponent<Animator> ();
			// Children without an Animator are skipped.
			if (animator)
			{
				animator.enabled = true;
			}
		}
	}

	void TurnOffButtonAnimations ()
	{
		foreach (Transform child in childs)
		{
			Animator animator = child.GetComponent<Animator> ();
			if (animator)
			{
				animator.enabled = false;
			}
		}
	}

	public void HideMyself ()
	{
		transform.SetAsFirstSibling ();
		TurnOffButtonAnimations ();
	}
}
