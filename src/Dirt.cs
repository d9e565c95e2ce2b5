/*
 * Dirt overlay on the current dish that the player rubs off by dragging. Each drag frame lowers
 * its alpha, and once alpha drops below zero the face laughs and onDishWashComplete is raised,
 * which Score, Timer and DishWashingItem listen to. Rubbing only counts between
 * DishWashingController's start and end events, and only while the dirt is still active.
 */
using UnityEngine;

public class Dirt : MonoBehaviour
{
	public Face face;
	public Constants.DishWashingItemType itemType;
	private ParticleSystem particles;
	private UnityEngine.UI.Image image;
	private bool isDragActive;
	private bool isPlayingGame;
	
	public Sprite[] plateDirts;
	public Sprite[] cupDirts;
	
	public delegate void OnDishWashComplete ();
	/// <summary>
	/// Occurs when on dish wash complete.
	/// </summary>
	public static event OnDishWashComplete onDishWashComplete;
	
	void Awake ()
	{
		image = GetComponent <UnityEngine.UI.Image> ();
		// Needs a child named "Particles" with a ParticleSystem; the effect stays hidden until
		// dragging starts.
		particles = transform.Find ("Particles").GetComponent<ParticleSystem> ();
		particles.gameObject.SetActive (false);

	}

	void OnEnable ()
	{
		DishWashingController.onGameStart += DishWashingController_onGameStart;
		DishWashingController.onGameEnd += DishWashingController_onGameEnd;
	}

	void OnDisable ()
	{
		DishWashingController.onGameStart -= DishWashingController_onGameStart;
		DishWashingController.onGameEnd -= DishWashingController_onGameEnd;
	}

	void DishWashingController_onGameStart ()
	{
		isPlayingGame = true;
	}

	void DishWashingController_onGameEnd ()
	{
		isPlayingGame = false;
	}
	
	/// <summary>
	/// Must run for each new dish: it resets alpha to full, picks a dirt sprite for the type, sizes
	/// the image to the sprite scaled by the screen ratio and re-enables dragging.
	/// </summary>
	public void Init (Constants.DishWashingItemType itemType)
	{
		this.itemType = itemType;
		
		image.sprite = getRandomDirtSprite ();

		Color	color = image.color;
		color.a = 1.0f;
		image.color = color;
		
		image.SetNativeSize ();

		image.rectTransform.sizeDelta = Constants.getAdjustedScreenRect (image.rectTransform.sizeDelta);
		isDragActive = true;

		face.OnInit ();
	}
	
	Sprite getRandomDirtSprite ()
	{
		Sprite randomDirt = null;
		
		Sprite[] arrayToSearch = plateDirts;
		
		if (itemType == Constants.DishWashingItemType.CUP)
			arrayToSearch = cupDirts;
		
		// Random.Range with ints excludes the upper bound, so any index of the array can be
		// chosen; the array for the type must not be empty.
		int index = Random.Range (0, arrayToSearch.Length);
		
		randomDirt = arrayToSearch [index];
		
		return randomDirt;
	}
	
	public void OnDrag ()
	{
		if (isDragActive && isPlayingGame)
		{
			Color color = image.color;
			// Fades 0.3 alpha per second of dragging, so fresh dirt at 1.0 is cleared after about
			// 3.3 seconds of rubbing.
			color.a -= 0.3f * Time.deltaTime;
			image.color = color;
			
			if (color.a < 0)
			{
				particles.gameObject.SetActive (false);
				face.OnDishWashingComplete ();
				// Clearing isDragActive stops further fading and rubbing sounds, so completion is
				// raised once per dish until Init runs again.
				isDragActive = false;
				
				if (onDishWashComplete != null)
				{
					onDishWashComplete ();
				}

				SoundController.PlayCleanAndApplauseFX(1.0f);
			}
			else
			{
				particles.gameObject.SetActive (true);
			}
		}
	}
	
	public void BeginDrag ()
	{
		particles.gameObject.SetActive (true);

		if (isDragActive)
		{
			face.OnDragBegin ();
		}
		// Plays the rubbing sound 0.1 s after the drag begins and then every 1.25 s until EndDrag
		// cancels it.
		InvokeRepeating ("PlayChunChunSound", 0.1f, 1.25f);
	}
	
	public void EndDrag ()
	{
		particles.gameObject.SetActive (false);

		if (isDragActive)
		{
			face.OnDragEnd ();
		}
		CancelInvoke ("PlayChunChunSound");
	}
	
	void PlayChunChunSound ()
	{
		if (isDragActive)
		{
			SoundController.PlayChunChunFX (1.0f);
		}
	}
}
