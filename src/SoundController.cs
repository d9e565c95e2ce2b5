/*
 * Plays background music and one-shot effects through one AudioSource, reached by the static
 * methods through the instance stored in Awake. The mute setting is read from PlayerPrefs at
 * Start, default on, and saved whenever the sound button toggles it. Dish-washing game start and
 * end events switch the background track between the game and menu clips.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key; 1 means sound on, 0 means muted.
    /// </summary>
    const string PREFS_IS_SOUND_ON = "IS_SOUND_ON";
    private static SoundController SharedInstance;
    public bool isMute;
    public UIToggle soundButton;
    public AudioClip MainMenuBgSound, GameBgSound;
    public AudioClip TapSound;
    public AudioClip AppearSound, DisappearSound;
    public AudioClip AppearFromWaterSound;
    public AudioClip MoreFunSound;
    public AudioClip LoveYouSound;
    public AudioClip IWantToWearNiceShoes;
    public AudioClip ChooseADress;
    public AudioClip ColorOfMyEyes;
    public AudioClip HowMyHairLooking;
    public AudioClip MyJewlery;
    public AudioClip ThankYouImReady;
    public AudioClip[] FeedbackSounds;
    public AudioClip[] ApplauseSounds;
    public AudioClip[] CleanAndApplauseSounds;
    public AudioClip[] ChunChunSounds;
    AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        // The static methods depend on this, so calls made before any Awake fail; with several
        // instances the last to wake is used.
        SharedInstance = this;
    }

    void Start()
    {
        InitSound();
    }

    void OnEnable()
    {
        DishWashingController.onGameStart += GameController_OnDishWashingGameStart;
        DishWashingController.onGameEnd += GameController_OnDishWashingGameEnd;
    }

    void OnDisable()
    {
        DishWashingController.onGameStart -= GameController_OnDishWashingGameStart;
        DishWashingController.onGameEnd -= GameController_OnDishWashingGameEnd;
    }

    public void StopSound()
    {
        audioSource.Stop();
    }

    public static SoundController SharedController()
    {
        return SharedInstance;
    }

    void GameController_OnDishWashingGameStart()
    {
        audioSource.Stop();
        audioSource.clip = GameBgSound;
        audioSource.Play();
    }

    void GameController_OnDishWashingGameEnd()
    {
        audioSource.Stop();
        audioSource.clip = MainMenuBgSound;
        // Menu music resumes 2 seconds after the game ends.
        audioSource.PlayDelayed(2);
    }

    void InitSound()
    {
        int IsSoundOn = PlayerPrefs.GetInt(PREFS_IS_SOUND_ON, 1);
        bool isBackgrondAudioOn = IsSoundOn == 1 ? true : false;
        // Muting the source also silences every one-shot effect, since they all play through it.
        audioSource.mute = !isBackgrondAudioOn;
        isMute = audioSource.mute;
        // Sets the toggle to match the stored setting so its state reflects the saved preference.
        soundButton.value = !isMute;
        audioSource.Play();
    }

    public static void toggleSound(bool isEnabled)
    {
        SharedInstance.audioSource.mute = !isEnabled;
        SharedInstance.isMute = !isEnabled;
        // Persists the choice so InitSound restores it on the next launch.
        PlayerPrefs.SetInt(PREFS_IS_SOUND_ON, isEnabled ? 1 : 0);
    }

    public void OnClickedSoundButton()
    {
        // Reads the toggle that raised this click callback.
        var toggle = UIToggle.current;
        toggleSound(toggle.value);
    }

    public static void PlayFX(AudioClip clip)
    {
        SharedInstance.audioSource.PlayOneShot(clip);
    }

    public static void PlayTapFX()
    {
        PlayFX(SharedInstance.TapSound);
    }


    public static void PlayFeedBackFX(float volumeScale = 1)
    {
        // Integer Random.Range excludes its maximum, so the index stays in 0..Length-1; an empty
        // array still throws here.
        SharedInstance.audioSource.PlayOneShot(SharedInstance.FeedbackSounds[UnityEngine.Random.Range(0, SharedInstance.FeedbackSounds.Length)], volumeScale);
    }

    public static void PlayApplauseFX(float volumeScale = 1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.ApplauseSounds[UnityEngine.Random.Range(0, SharedInstance.ApplauseSounds.Length)], volumeScale);
    }

    public static void PlayChunChunFX(float volumeScale = 1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.ChunChunSounds[UnityEngine.Random.Range(0, SharedInstance.ChunChunSounds.Length)], volumeScale);
    }

    public static void PlayCleanAndApplauseFX(float volumeScale = 1)
    {
        SharedInstance.audioSource.PlayOneShot(SharedInstance.CleanAndApplauseSounds[UnityEngine.Random.Range(0, SharedInstance.CleanAndApplauseSounds.Length)], volumeScale);
    }
}
