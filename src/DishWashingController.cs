/*
 * Starts and ends a dish-washing round. GameStart raises onGameStart, prepares the first dish and
 * animates it in. When the Timer runs out it calls GameEnd, which raises onGameEnd for the dish,
 * the score and the game-over screen. The banner is shown while this component is enabled and
 * hidden when it is disabled.
 */
using UnityEngine;

public class DishWashingController : MonoBehaviour
{
	public delegate void OnDishWashingGameEnd ();
	public static event OnDishWashingGameEnd onGameEnd;

	public delegate void OnDishWashingGameStart ();
	public static event OnDishWashingGameStart onGameStart;
	
	public Score score;
	public DishWashingItem dishWashingItem;

	public void OnClickPlay()
	{
		GameStart ();
	}

	void OnEnable()
	{
		AdController.SharedInstance().ShowAdmobBanner();
		Timer.onTimeComplete += Timer_onTimeComplete;
	}

	void OnDisable ()
	{
		AdController.SharedInstance().HideAdmobBanner();
		Timer.onTimeComplete -= Timer_onTimeComplete;
	}

	void Timer_onTimeComplete ()
	{
		GameEnd ();
	}

	public void OnClickPainting()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel (2);
	}
	
	public void GameStart ()
	{
		// Raised before the dish is set up, so listeners such as Score and Dirt are reset and
		// playing by the time the dish appears.
		if (onGameStart != null)
		{
			onGameStart ();
		}
		dishWashingItem.Init ();
		
		StartCoroutine (dishWashingItem.AnimateInScreen ());
	}
	
	public void GameEnd ()
	{
		if (onGameEnd != null)
		{
			onGameEnd ();
		}
	}
}
