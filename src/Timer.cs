/*
 * Round countdown for dish washing. A repeating scheduler lowers the remaining time while running,
 * pauses when a dish is washed and resumes when the next dish animates in. It raises
 * onTimeComplete when the time reaches zero. Update writes the time to two labels each frame.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public UnityEngine.UI.Text minuteLabel;
	public UnityEngine.UI.Text secondsLabel;
	
	public bool isRunning = true;
	private float timeRemaining;
	const string TIME_SCHEDULER_NAME = "timeScheduler";
	const float TIME_SCHEDULER_INTERVAL = 0.033333333f;
	
	public delegate void OnComplete ();

	/// <summary>
	/// Occurs when on time complete.
	/// </summary>
	public static event OnComplete onTimeComplete;


	void OnEnable ()
	{
		Dirt.onDishWashComplete += Dirt_onDishWashComplete;
		DishWashingItem.onAnimatingIn += DishWashingItem_onAnimatingIn;
	}

	void OnDisable ()
	{
		Dirt.onDishWashComplete -= Dirt_onDishWashComplete;
		DishWashingItem.onAnimatingIn -= DishWashingItem_onAnimatingIn;
	}

	void Dirt_onDishWashComplete ()
	{
		pauseTimer ();
	}

	void DishWashingItem_onAnimatingIn ()
	{
		resumeTimer ();
	}

	public void startTimer ()
	{
		timeRemaining = Constants.DISHWASHING_GAME_TIME;
		isRunning = true;
		// Begins ticking one second after the call, then every TIME_SCHEDULER_INTERVAL.
		InvokeRepeating (TIME_SCHEDULER_NAME, 1, TIME_SCHEDULER_INTERVAL);
	}
	
	public void resumeTimer ()
	{
		isRunning = true;
	}
	
	public void pauseTimer ()
	{
		isRunning = false;
	}
	
	void Update ()
	{
		// Formats two digits before and after the point and splits at '.', e.g. 7.5 gives "07.50",
		// so minuteLabel shows "07" and secondsLabel shows "50".
		string timeString = string.Format (System.Globalization.CultureInfo.InvariantCulture, "{0:00.00}", timeRemaining);
		string[] splittedTimeString = timeString.Split ('.');
		string minutes = splittedTimeString [0];
		string seconds = splittedTimeString [1];
		
		minuteLabel.text = minutes;
		secondsLabel.text = seconds;
	}

	void timeScheduler ()
	{
		if (isRunning)
		{
			// Each tick subtracts 0.03 against a 0.0333 interval, so the countdown runs at about
			// nine tenths of elapsed time and a 40 s round lasts about 44 s.
			timeRemaining -= TIME_SCHEDULER_INTERVAL * 0.9f;

			if (timeRemaining < 0)
			{
				// Clamped to zero so the labels never show a negative value; the scheduler is then
				// cancelled so the event fires only once.
				timeRemaining = 0;
				CancelInvoke (TIME_SCHEDULER_NAME);
				pauseTimer ();
				
				if (onTimeComplete != null)
				{
					onTimeComplete ();
				}
			}
		}
	}
	
	public static void SetOnTimeCompleted (OnComplete callback)
	{
		// Assignment replaces every handler already subscribed rather than adding one.
		onTimeComplete = callback;
	}
}
