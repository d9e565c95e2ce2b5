/*
 * Game-over panel that appears on onGameEnd. It fills in the round's score and the saved best,
 * slides its parts in one after another and then makes the play-again button blink.
 */
using UnityEngine;

public class GameOverScreen : MonoBehaviour
{
	public TweenPosition[] tweenAnimations;
	public UnityEngine.UI.Text scoreLabel;
	public UnityEngine.UI.Text bestScoreLabel;
	public GameObject playAgainButton;
	public GameObject paintingButton;
	
	void OnEnable ()
	{
		DishWashingController.onGameEnd += DishWashingController_onGameEnd;
	}

	void OnDisable ()
	{
		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
	}
	void DishWashingController_onGameEnd ()
	{
		ShowMyself ();
		SoundController.PlayApplauseFX(1.0f);
	}
	
	public void ShowMyself ()
	{
		scoreLabel.text = "Score : " + Score.score;
		bestScoreLabel.text = "Best Score : " + Score.getSavedBestScore ();
		
		float delay = 0.5f;
		float delayIncrement = 0.25f;
		
		// Delays run 0.5, 0.75, 1.0 and so on, 0.25 s apart.
		foreach (TweenPosition tweenAnimation in tweenAnimations)
		{
			tweenAnimation.delay = delay;
			tweenAnimation.duration = 0.5f;
			tweenAnimation.PlayForward ();
			delay += delayIncrement;

		}
		

		// Runs one second after the last slot; e.g. with three tweens the delay has reached 1.25,
		// so blinking starts at 2.25 s.
		Invoke ("BlinkPlayAgain",(delay+1));
		
		paintingButton.gameObject.SetActive (true);
	}

	public void BlinkPlayAgain(){
		TweenAlpha tweenAlpha = TweenAlpha.Begin (playAgainButton, 1.2f, 1.0f);
		tweenAlpha.from = 0.1f;
		tweenAlpha.method = UITweener.Method.EaseOut;
		// PingPong keeps the alpha going back and forth between 0.1 and 1.0 every 1.2 s.
		tweenAlpha.style = UITweener.Style.PingPong;

		AdController.SharedInstance().ShowBestFullscreenAd();
	}
	
	public void HideMyself ()
	{
		gameObject.SetActive (false);
	}
}
