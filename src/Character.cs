/*
 * Applies a chosen dress-up item to the character. The item's type selects which Image, particle
 * system and grid button are used, and its index picks the sprite. The choice is also stored in
 * Constants.selectedDressUpImageIndices. Each distinct type chosen is recorded, and once every
 * type has been picked the forward button is revealed with a sound, a fullscreen ad and a short
 * slide.
 */
using UnityEngine;
using System.Collections.Generic;

public class Character : MonoBehaviour {
	
	public UnityEngine.UI.Image dressSprite;
	public UnityEngine.UI.Image shoesSprite;
	public UnityEngine.UI.Image glassesSprite;
	public UnityEngine.UI.Image eyesSprite;
	public UnityEngine.UI.Image hairsSprite;

	public ParticleSystem dressParticleSystem;
	public ParticleSystem shoesParticleSystem;
	public ParticleSystem glassesParticleSystem;
	public ParticleSystem eyesParticleSystem;
	public ParticleSystem hairsParticleSystem;
	
	public Sprite[] dresses;
	public Sprite[] shoes;
	public Sprite[] glasses;
	public Sprite[] eyes;
	public Sprite[] hairs;


	public Transform dressGridButton;
	public Transform shoesGridButton;
	public Transform glassesGridButton;
	public Transform eyesGridButton;
	public Transform hairsGridButton;

	public GameObject forwardButton;

	/// <summary>
	/// Holds each item type at most once, so a Count that reaches TOTAL_DRESSUP_ITEM_TYPES means
	/// every category has been dressed at least once.
	/// </summary>
	List<Constants.DressUpItemType> completedDressupItems = new List<Constants.DressUpItemType>(Constants.TOTAL_DRESSUP_ITEM_TYPES);

	public void changeDressUpItem (DressUpItem item)
	{
		// The enum value indexes the shared array, so the enum order must match the order of the
		// Constants arrays.
		Constants.selectedDressUpImageIndices [(int)item.itemType] = item.itemIndex;

		
		ParticleSystem currentParticle = null;
		Transform currentGridButton = null;

		switch (item.itemType)
		{
		case Constants.DressUpItemType.DRESS:
			dressSprite.sprite = GetDressUpSprite (item);
			currentParticle = dressParticleSystem;
			currentGridButton = dressGridButton;
			break;
			
		case Constants.DressUpItemType.EYES:
			eyesSprite.sprite = GetDressUpSprite (item);
			currentParticle = eyesParticleSystem;
			currentGridButton = eyesGridButton;
			break;

		case Constants.DressUpItemType.GLASSES:
			glassesSprite.sprite = GetDressUpSprite (item);
			currentParticle = glassesParticleSystem;
			currentGridButton = glassesGridButton;
			break;

		case Constants.DressUpItemType.HAIRS:
			hairsSprite.sprite = GetDressUpSprite (item);
			currentParticle = hairsParticleSystem;
			currentGridButton = hairsGridButton;
			break;
			
		case Constants.DressUpItemType.SHOES:
			shoesSprite.sprite = GetDressUpSprite (item);
			currentParticle = shoesParticleSystem;
			currentGridButton = shoesGridButton;
			break;

		default:
			break;
		}

		currentParticle.Play(true);
		currentParticle.GetComponent<AudioSource> ().Play ();
		// Disabling the Animator stops the button's animation, and resetting the scale leaves it
		// at normal size rather than wherever the animation stopped.
		currentGridButton.GetComponent<Animator> ().enabled = false;
		currentGridButton.localScale = Vector3.one;


		// Re-selecting the same type, even with another index, does not count twice.
		if (!completedDressupItems.Contains (item.itemType))
			completedDressupItems.Add (item.itemType);

		// The activeSelf check makes the reveal happen once; later picks after all five types
		// leave the button alone.
		if (!forwardButton.activeSelf && completedDressupItems.Count >= Constants.TOTAL_DRESSUP_ITEM_TYPES) {
			showMoveForwardButton ();
		}
		SoundController.PlayFeedBackFX(1.0f);

	}

	private void showMoveForwardButton() {
		SoundController.PlayFX (SoundController.SharedController ().ThankYouImReady);

		AdController.SharedInstance().ShowBestFullscreenAd();

		forwardButton.SetActive (true);
		TweenPosition twp = forwardButton.GetComponent<TweenPosition> ();
		Vector3 pos = forwardButton.transform.localPosition;
		twp.from = pos;
		// The tween runs from the button's current position to 15 units to the right, e.g. x 200
		// becomes a tween from 200 to 215.
		pos.x += 15;
		twp.to = pos;
		twp.enabled = true;
	}

	/// <summary>
	/// Looks up the sprite by type and then by index; itemIndex must lie within the matching array,
	/// and an unmatched type returns null.
	/// </summary>
	public Sprite GetDressUpSprite (DressUpItem item)
	{
		Sprite selectedSprite = null;

		switch (item.itemType)
		{
		case Constants.DressUpItemType.DRESS:
			selectedSprite =  dresses [item.itemIndex];
			break;
			
		case Constants.DressUpItemType.EYES:
			selectedSprite = eyes [item.itemIndex];
			break;
			
		case Constants.DressUpItemType.GLASSES:
			selectedSprite = glasses [item.itemIndex];
			break;
			
		case Constants.DressUpItemType.HAIRS:
			selectedSprite = hairs [item.itemIndex];
			break;
			
		case Constants.DressUpItemType.SHOES:
			selectedSprite = shoes [item.itemIndex];
			break;
			
		default:
			break;
		}

		return selectedSprite;
	}
}
