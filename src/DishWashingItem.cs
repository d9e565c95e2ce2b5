/*
 * The dish the player washes, cycling in and out of view. Init picks a random plate or cup sprite
 * and readies its dirt, and AnimateInScreen tweens it up and raises onAnimatingIn. A finished wash
 * tweens it out, after which OnAnimateOutScreen either brings in a new dish or, once the game has
 * ended, leaves it off-screen. AnimatingInAgain decides which of these happens.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (UnityEngine.UI.Image))]
public class DishWashingItem : MonoBehaviour
{
	public Constants.DishWashingItemType itemType;
	private UnityEngine.UI.Image image;
	
	public TweenPosition tweenPositionIn;
	public TweenPosition tweenPositionOut;
	
	public Dirt dirt;
	
	public Sprite[] plateSprites;
	public Sprite[] cupSprites;
	
	public float delayBetweenAnimationSwitch = 0.1f;
	/// <summary>
	/// Set true after a wash completes and false after the game ends; OnAnimateOutScreen reads it
	/// and clears it after bringing a new dish in.
	/// </summary>
	private bool AnimatingInAgain = true;
	
	public delegate void OnAnimatingIn ();
	/// <summary>
	/// Occurs when on animating in.
	/// </summary>
	public static event OnAnimatingIn onAnimatingIn;
	
	void Awake ()
	{
		image = GetComponent <UnityEngine.UI.Image> ();
	}

	void OnEnable ()
	{
		Dirt.onDishWashComplete += Dirt_onDishWashComplete;
		DishWashingController.onGameEnd += DishWashingController_onGameEnd;
	}

	void OnDisable ()
	{
		Dirt.onDishWashComplete -= Dirt_onDishWashComplete;
		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
	}
	void Dirt_onDishWashComplete ()
	{
		AnimatingInAgain = true;
		AnimateOutScreen ();
	}
	
	void DishWashingController_onGameEnd ()
	{
		AnimatingInAgain = false;
		AnimateOutScreen ();

		// Also fades the dish to transparent over 1.5 seconds.
		TweenAlpha.Begin (this.gameObject, 1.5f, 0.0f);
	}
	
	public void Init ()
	{
		itemType = getRandomDishWashingItemType ();
		
		image.sprite = getRandomDishWashingItemSprite ();
		
		dirt.Init (itemType);
	}
	
	public IEnumerator AnimateInScreen ()
	{
		yield return	new WaitForSeconds (delayBetweenAnimationSwitch);


		Vector2 to = tweenPositionIn.to;

		// The end height scales with the screen ratio, e.g. 790 at ratio 1.0 or about 843 at
		// 1.067, while the start height stays at -700.
		to.y = 790 * Constants.getAdjustedScreenRatio ();
		tweenPositionIn.to = to;
		
		Vector2 from = tweenPositionIn.from;
		from.y = -700;
		tweenPositionIn.from = from;
		tweenPositionIn.ResetAndPlayForward ();

		if (onAnimatingIn != null)
		{
			onAnimatingIn ();
		}
		SoundController.PlayFX(SoundController.SharedController().AppearFromWaterSound);
	}

	public void AnimateOutScreen ()
	{
		Vector2 to = tweenPositionOut.to;
		to.y = 1700;
		tweenPositionOut.to = to;

		// Starts from the in tween's end point, so the dish leaves from where it came to rest.
		Vector2 from = tweenPositionIn.to;
		tweenPositionOut.from = from;
		tweenPositionOut.ResetAndPlayForward ();
	}
	
	public void OnAnimateOutScreen ()
	{
		// Puts the dish back at the in tween's start height before any new dish appears.
		transform.localPosition = new Vector3 (0, -700, 0);

		if (AnimatingInAgain)
		{
			Init ();
			StartCoroutine (AnimateInScreen ());
			AnimatingInAgain = false;
		}
	}
	
	Constants.DishWashingItemType getRandomDishWashingItemType ()
	{
		// Yields 0 or 1, since the int upper bound is excluded; 0 means plate.
		int index = Random.Range (0, Constants.TOTAL_DISH_WASHING_ITEM_TYPES);
		
		return (index == 0) ? Constants.DishWashingItemType.PLATE : Constants.DishWashingItemType.CUP;
	}
	
	Sprite getRandomDishWashingItemSprite ()
	{
		Sprite randomDish = null;
		
		Sprite[] arrayToSearch = plateSprites;
		
		if (itemType == Constants.DishWashingItemType.CUP)
			arrayToSearch = cupSprites;
		
		int index = Random.Range (0, arrayToSearch.Length);

		
		randomDish = arrayToSearch [index];

		return randomDish;
	}
}
