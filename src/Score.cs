/*
 * Keeps the dish-washing score. The score resets on game start, goes up for each washed dish and
 * is shown on this Text. A best-score label rises live once the score passes it. The best score is
 * written to PlayerPrefs only on game end, and only when it is higher than the stored value.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
	UnityEngine.UI.Text scoreLabel;
	public UnityEngine.UI.Text bestScoreLabel;
	/// <summary>
	/// Static so that GameOverScreen can read the last round's score.
	/// </summary>
	public static int score;
	private int bestScore;
	
	const string PREFS_BEST_SCORE = "PREFS_BEST_SCORE";
	
	void Awake ()
	{
		score = 0;
		scoreLabel = GetComponent <UnityEngine.UI.Text> ();
	}
	
	void Start ()
	{
		bestScore = getSavedBestScore ();
		
		updateBestScoreLabel ();
	}

	void OnEnable ()
	{
		DishWashingController.onGameStart += DishWashingController_onGameStart;
		DishWashingController.onGameEnd += DishWashingController_onGameEnd;

		Dirt.onDishWashComplete += Dirt_onDishWashComplete;
	}

	void OnDisable ()
	{
		DishWashingController.onGameStart -= DishWashingController_onGameStart;
		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
		Dirt.onDishWashComplete -= Dirt_onDishWashComplete;
	}

	void Dirt_onDishWashComplete ()
	{
		score++;
		updateScoreLabel ();
	}
	
	void DishWashingController_onGameStart ()
	{
		score = 0;
		updateScoreLabel ();
	}
	
	void DishWashingController_onGameEnd ()
	{
		int currentBestScore = getSavedBestScore ();
		// Equal or lower scores leave the saved value unchanged.
		if (currentBestScore < score)
		{
			PlayerPrefs.SetInt (PREFS_BEST_SCORE, score);
		}
	}
	
	void updateScoreLabel ()
	{
		scoreLabel.text = string.Empty + score;

		// Only updates the displayed best; saving waits until game end.
		if (score > bestScore)
		{
			bestScore = score;
			updateBestScoreLabel ();
		}
	}

	void updateBestScoreLabel()
	{
		bestScoreLabel.text = "Best: " + bestScore;
	}

	public static int getSavedBestScore ()
	{
		return	PlayerPrefs.GetInt (PREFS_BEST_SCORE, 0);
	}
}
