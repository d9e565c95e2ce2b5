/*
 * Sets up a menu of sketch thumbnails, each with a shuffled kid picture and a lock cover, and
 * starts the painting level when an unlocked sketch is clicked. Sketch 0 is always open, and the
 * others unlock through a PlayerPrefs flag that is set after a completed rewarded video. The
 * chosen texture goes into a static field that stays set after the level load. The chosen index is
 * kept for the ad callback, so a sketch click must come before the video.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RALSALIO;

public class SelectionsScreen : MonoBehaviour {

	public Button[] sketchButtons;
	public Texture2D[] textures;
	public Sprite[] kidSprites;
	public static Texture2D selectedTexture;
	public int homeLevelIndex;
	public int paintingLevelIndex = 1;
	private AudioSource mAudioSource;
	public AudioClip startColouring;
	public AudioClip homeSound;
	public AudioClip bgMusic;
	const string UNLOCK_PREFS = "UNLOCK_PREFS";

	public GameObject videoAdDialogue;
    public RawImage videoAdPaintingPicture;
	private int selectedIndex;


	// Use this for initialization
	void Start () {
		// Button i reads kidIndices[i], so the array needs one entry per button; values 0 to 2
		// appear twice.
		int[] kidIndices = { 0, 1, 2, 3, 4, 5, 0, 1, 2 };
		kidIndices = ShuffleArray<int>(kidIndices);

		for (int i = 0; i < sketchButtons.Length; i++) {
			Button btn = sketchButtons[i];
			if (btn != null) {
				int sketchIndex = i;
				btn.onClick.AddListener(()=>{
					//sketch thumbmail clicked
					OnClickSketch(sketchIndex);
				});
			}
			// Children are used by position: child 0 shows the thumbnail, child 1 is the lock
			// cover, and child 2 shows the kid sprite.
			btn.transform.GetChild(0).GetComponent<RawImage>().texture = textures[i];
           
			btn.transform.GetChild(2).GetComponent<Image>().sprite = kidSprites[kidIndices[i]];
            // Keys are the prefix plus the index, for example UNLOCK_PREFS3; sketch 0 is open
            // whatever value is stored.
            if ((PlayerPrefs.GetInt(UNLOCK_PREFS + i, 0) == 1) || i == 0) {
                btn.transform.GetChild(1).gameObject.SetActive(false);
            }
		}

		mAudioSource = GetComponent<AudioSource>();
    }

    void OnEnable() {
        AdController.SharedInstance().ShowAdmobBanner();
        AdController.SharedInstance().CacheRewardedVideos();
        // The handler is removed again in OnDisable, so a disabled screen stops receiving ad
        // results.
        AdController.onRewardedVideoAd += HandleonRewardedVideoAd;
    }

    void HandleonRewardedVideoAd(AdStatus status, string message) {
        if (status == AdStatus.Completed) {
            mAudioSource.PlayOneShot(startColouring);
            // Unlocks the sketch picked by the last OnClickSketch call; any other status leaves it
            // locked.
            PlayerPrefs.SetInt(UNLOCK_PREFS + selectedIndex, 1);
            Invoke("LoadNextLevel", startColouring.length);
        }
    }

    void OnDisable() {
        AdController.SharedInstance().HideAdmobBanner();
        AdController.onRewardedVideoAd -= HandleonRewardedVideoAd;
    }

    public void OnClickHome() {
        mAudioSource.PlayOneShot(homeSound);
        Invoke("LoadHomeLevel", homeSound.length);
    }

    void LoadHomeLevel() {
        Application.LoadLevel(homeLevelIndex);
    }

	public void OnClickSketch(int index) {
		selectedTexture = textures[index];
		selectedIndex = index;
		if (index == 0 /* or has been unlocked */ || PlayerPrefs.GetInt(UNLOCK_PREFS + index, 0) == 1) {
			mAudioSource.PlayOneShot (startColouring);
			Invoke ("LoadNextLevel", startColouring.length);
		} else {
			videoAdDialogue.SetActive (true);
			videoAdPaintingPicture.texture = selectedTexture;
		}
	}

	void LoadNextLevel() {
		Application.LoadLevel (paintingLevelIndex);
	}


	/// <summary>
	/// Shuffles in place and returns the same array: with 9 items, Next(9) picks a slot from 0 to
	/// 8, that item swaps into slot 8, and the range then shrinks by one.
	/// </summary>
	static T[] ShuffleArray<T>(T[] array) {
		var random = new System.Random();
		for (int i = array.Length; i > 0; i--) {
			int swapIndex = random.Next(i);
			T temp = array[swapIndex];
			array[swapIndex] = array[i - 1];
			array[i - 1] = temp;
		}
		return array;
	}

	public void OnClickVideoDialogueClose() {
		videoAdDialogue.SetActive(false);
	}
	
    public void OnClickVideoDialogueWatch() {
        // Because of &&, a second attempt happens only when the first call returns false, and the
        // notice appears only if both fail.
        if (!AdController.SharedInstance().ShowBestRewardedVideo() && !AdController.SharedInstance().ShowBestRewardedVideo()) {
            Dialogue.InstantiateInfoDialogue()
                .SetDescription("Video Ad is not available right now. Please try later!")
                .SetCloseButtonActive(false);
        }

        // The dialogue closes whether or not a video started.
        videoAdDialogue.SetActive(false);
        

    }

}
