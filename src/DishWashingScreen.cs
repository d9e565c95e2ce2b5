/*
 * Drives the dish-washing screen, which is built from a Resources prefab under the Canvas-tagged
 * object. Its tweens play in a staggered sequence to show or hide it, and it destroys itself after
 * hiding. Home and Replay both hide first and then, 2.5 s later, show the mode selection screen or
 * build a fresh copy of this screen. Home also asks AdController for a Unity video.
 */
using UnityEngine;

public class DishWashingScreen : MonoBehaviour
{

    //EDITORS
    public UITweener[] tweenAnimations;

    //CACHED
    private ModeSelectionScreen modeSelectionScreen = null;

   // Use this for initialization
    void Start()
    {
        // The menu is looked up as a sibling under the same parent. If it is absent, the reference
        // stays null.
        Transform modeSelectionResult = transform.parent.Find("ModeSelectionScreen");
        if (modeSelectionResult)
        {
            modeSelectionScreen = modeSelectionResult.GetComponent<ModeSelectionScreen>();
        }
        else
        {
            print("Can't find Main Menu");
        }
    }

    //instantiates MyselfInstance
    public static DishWashingScreen InstantiateMyself()
    {
        DishWashingScreen dishWashingPrefab = Resources.Load<DishWashingScreen>("DishWashingScreen");
        DishWashingScreen newInstance = Instantiate(dishWashingPrefab);

        RectTransform rectTransform = newInstance.GetComponent<RectTransform>();
        rectTransform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
        rectTransform.localScale = Vector3.one;
        // Starts 1000 units right of its anchor before ShowMyself runs.
        rectTransform.anchoredPosition = new Vector2(1000f, 0f); //add because bugged
        newInstance.ShowMyself();
        return newInstance;
    }

    //play animations
    public void ShowMyself()
    {
        transform.SetAsLastSibling(); //bring to front
        // Each tween starts 0.3 s after the previous one, beginning at 1 s. With three tweens the
        // delays are 1, 1.3 and 1.6 s, and each runs 0.35 s.
        float _delay = 1;
        float _delayAdder = 0.3f;

        foreach (UITweener anim in tweenAnimations)
        {
            anim.delay = _delay;
            anim.duration = 0.35f;
            anim.ResetAndPlayForward();
            _delay += _delayAdder;
        }




    }

    public void HideMyself()
    {
        float _delay = 1;
        float _delayAdder = 0.3f;

        foreach (UITweener anim in tweenAnimations)
        {
            anim.delay = _delay;
            anim.duration = 0.35f;

            anim.PlayReverse();
            _delay += _delayAdder;
        }

        // Destroy waits for the final delay plus 1 s, for example 1.9 + 1 = 2.9 s with three
        // tweens.
        Destroy(gameObject, _delay + 1f);
    }

    //Navigation==============
    public void OnClickHome()
    {
        //Functionality
        HideMyself();
        // An Invoke never runs if its object is destroyed first, so the destroy delay from
        // HideMyself must exceed 2.5 s. That needs at least two tweens: 1 + 0.6 + 1 = 2.6 s.
        Invoke("ShowMainMenu", 2.5f);
        AdController.SharedInstance().ShowUnityAd();
    }

    void ShowMainMenu()
    {
        modeSelectionScreen.ShowMyself();
    }

    //replays this screen
    public void OnClickReplay()
    {
        HideMyself();
        Invoke("CreateNewObject", 2.5f);
    }

    void CreateNewObject()
    {
        InstantiateMyself(); //create new screen
    }


    //============Mechanics
    public void BlinkTapToPlay(GameObject go)
    {
        // Fades from 0.2 to full alpha over 1.2 s, and PingPong keeps it fading back and forth.
        TweenAlpha tweenAlpha = TweenAlpha.Begin(go, 1.2f, 1);
        tweenAlpha.from = 0.2f;
        tweenAlpha.method = UITweener.Method.EaseOut;
        tweenAlpha.style = UITweener.Style.PingPong;

    }
}
