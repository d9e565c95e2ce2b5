/*
 * Runs the dress-up screen, which is built from a Resources prefab under the Canvas-tagged object.
 * Its tweens play in a staggered sequence, and the button Animators are re-enabled once the last
 * tween nears its end. While enabled, it keeps the AdMob banner shown through AdController. On
 * Start it begins caching rewarded videos and reveals the painting button after 10 s. Navigation
 * schedules a fixed 2 s destroy and immediately opens the next screen: the mode menu, the
 * dish-washing screen or a fresh copy of itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressupScreen : MonoBehaviour
{

    //EDITORS
    public UITweener[] tweenAnimations;

    //CACHED
    private ModeSelectionScreen modeSelectionScreen = null;
    
    public GameObject paintingButton;

    // Use this for initialization
    void Start()
    {
        Transform modeSelectionResult = transform.parent.Find("ModeSelectionScreen");
        if (modeSelectionResult)
        {
            modeSelectionScreen = modeSelectionResult.GetComponent<ModeSelectionScreen>();
        }
        else
        {
            print("Can't find Main Menu");
        }

        // AdController must already exist here, since SharedInstance is used without a null check.
        AdController.SharedInstance().CacheRewardedVideos();

        //call method after X seconds
        Invoke("ShowPaintingButton", 10f);
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the controller has to exist even earlier than the caching
        // call in Start.
        AdController.SharedInstance().ShowAdmobBanner();
    }
    void OnDisable()
    {
        AdController.SharedInstance().HideAdmobBanner();
    }

    void ShowPaintingButton()
    {
        paintingButton.SetActive(true);
    }

    public void OnClickPainting()
    {
        // Loads the scene at build index 2. The controller survives it because of
        // DontDestroyOnLoad.
        Application.LoadLevel(2);
    }

    //instantiates MyselfInstance
    public static DressupScreen InstantiateMyself()
    {
        DressupScreen dressupPrefab = Resources.Load<DressupScreen>("DressUpScreen");
        DressupScreen newInstance = Instantiate(dressupPrefab);

        RectTransform rectTransform = newInstance.GetComponent<RectTransform>();
        rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
        rectTransform.localScale = Vector3.one;
        // Starts 1500 units right of its anchor before ShowMyself runs.
        rectTransform.anchoredPosition = new Vector2(1500f, 0f); //add because bugged
        newInstance.ShowMyself();
        return newInstance;
    }

    //play animations
    public void ShowMyself()
    {
        transform.SetAsLastSibling(); //bring to front
        float _delay = 1;
        float _delayAdder = 0.3f;

        foreach (UITweener anim in tweenAnimations)
        {
            anim.delay = _delay;
            anim.duration = 0.35f;
            anim.ResetAndPlayForward();
            _delay += _delayAdder;
        }

        // After the loop, _delay is 1 + 0.3·n. With four tweens the Animators come back at 2.2 s,
        // just before the last tween (started at 1.9 s, lasting 0.35 s) ends.
        Invoke("TurnOnButtonAnimations", _delay);
    }

    public void HideMyself()
    {
        // Only schedules destruction in 2 s. No tweens are reversed here, so callers that want an
        // exit animation reverse them first.
        Destroy(gameObject, 2f);

        
    }

    //Navigation==============
    public void OnClickHome()
    {
        //Functionality
        HideMyself();

        modeSelectionScreen.ShowMyself();

        AdController.SharedInstance().ShowUnityAd();

    }

    public void OnClickMoveForward()
    {
        HideMyself();
        DishWashingScreen.InstantiateMyself();
    }

    //replays this screen
    public void OnClickReplay()
    {
        TurnOffButtonAnimations();

        //reverse delay and animations
        float _delay = 1;
        float _delayAdder = 0.3f;

        // Walks the tweens backwards, so the last one reverses first at 1 s and each earlier one
        // 0.3 s later. Any reversal still running at 2 s is cut off by HideMyself.
        for (int i = tweenAnimations.Length - 1; i >= 0;--i )
        {
            UITweener tweener = tweenAnimations[i];
            tweener.delay =  _delay;
            tweener.duration = 0.35f;
            tweener.PlayReverse();
            _delay += _delayAdder;
        }
    

        HideMyself();
        // The new copy is created at once, and its SetAsLastSibling call puts it in front of the
        // one being destroyed.
        InstantiateMyself(); //create new screen
        
    }

    //====================================
    //BUGFIX for animated buttons
    //first hide them, then show up again.
    //Turn off all animated buttons children

    public void TurnOnButtonAnimations()
    {
        foreach (UITweener anim in tweenAnimations)
        {
            // Tweens without an Animator on the same object are skipped.
            Animator animator = anim.GetComponent<Animator>();
            if (animator)
                animator.enabled = true;
        }
    }

    void TurnOffButtonAnimations()
    {
        foreach (UITweener anim in tweenAnimations)
        {
            Animator animator = anim.GetComponent<Animator>();
            if(animator)
                animator.enabled = false;
        }
    }
}
