/*
 * A single locked-item popup, reached statically through the instance stored in Awake and hidden
 * until show is called. Showing and closing play a sound and run the scale tween forward or in
 * reverse. Choosing the video closes the popup and requests an ad; the unlock itself happens in
 * GridManager's ad callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockItemDialgoue : MonoBehaviour
{
    public Image itemSprite;
    TweenScale tweenScale;
    static UnlockItemDialgoue SharedInstance;

    void Awake()
    {
        SharedInstance = this;
        tweenScale = GetComponent<TweenScale>();
        gameObject.SetActive(false);
    }

    public static void show(Sprite sprite)
    {
        SoundController.PlayFX(SoundController.SharedController().AppearSound);
        SharedInstance.gameObject.SetActive(true);
        // Moving to the last sibling draws the popup above its sibling UI.
        SharedInstance.transform.SetAsLastSibling();
        SharedInstance.itemSprite.sprite = sprite;
        SharedInstance.itemSprite.SetNativeSize();
        SharedInstance.tweenScale.PlayForward();
    }

    public void OnClickWatchAVideoAd()
    {
        CloseSelf();
        bool isVideoAdAvailable = AdController.SharedInstance().ShowBestRewardedVideo();
        // If no ad can be shown, an info message appears and the item stays locked.
        if(!isVideoAdAvailable) {
            RALSALIO.Dialogue.InstantiateInfoDialogue().SetDescription("Video Ad is not available right now. Please try later!").SetCloseButtonActive(false);
        }
    }

    public void CloseSelf()
    {
        SoundController.PlayFX(SoundController.SharedController().DisappearSound);
        SharedInstance.tweenScale.PlayReverse();
        // Deactivates only after the reverse tween finishes; oneShot removes the handler so it
        // does not fire on the next show.
        EventDelegate.Set(SharedInstance.tweenScale.onFinished, delegate() { gameObject.SetActive(false); }).oneShot = true;
    }


}
