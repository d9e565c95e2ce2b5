/*
 * Builds a scrolling grid of dress-up item buttons for one category at a time and applies a tapped
 * item to the character, or offers an unlock if it is locked. The side buttons call createGrid,
 * which clears the grid, fills it from that category's sprite array and sizes the content. Lock
 * state lives in PlayerPrefs. A tap on a locked item stores it in dressupToUnclock and opens the
 * unlock dialogue. A completed rewarded ad then unlocks that stored item and dresses the character
 * in it.
 */
using UnityEngine;
using UnityEngine.UI;
using RALSALIO;

public class GridManager : MonoBehaviour
{
    public DressUpItem GridItemPrefab;
    private GridLayoutGroup grid;
    public Character character;
    public ScrollRect scrollRect;
    public Sprite[] dresses;
    public Sprite[] shoes;
    public Sprite[] glasses;
    public Sprite[] eyes;
    public Sprite[] hairs;
    /// <summary>
    /// Category currently shown; createGrid compares against it to skip rebuilding the same
    /// category.
    /// </summary>
    private Constants.DressUpItemType currentItemType;
    /// <summary>
    /// Locked item awaiting a rewarded ad; each new locked tap overwrites it.
    /// </summary>
    private DressUpItem dressupToUnclock;

    void Awake()
    {
        grid = GetComponent<GridLayoutGroup>();
        // Runs by method name after 2 seconds, so renaming createStartingGrid silently stops the
        // first grid from being built.
        Invoke("createStartingGrid", 2);

    }

    void OnEnable()
    {
        // Ad results arrive only while this component is enabled.
        AdController.onRewardedVideoAd += onVideoAdCompleted; 
    }

    void OnDisable()
    {
        AdController.onRewardedVideoAd -= onVideoAdCompleted;
    }

    public void createStartingGrid()
    {
        // Set to a different type so the EYES request below passes the change check; if both were
        // EYES nothing would be built.
        currentItemType = Constants.DressUpItemType.HAIRS;
        createGrid(Constants.DressUpItemType.EYES);
    }

    public void createGrid(Constants.DressUpItemType itemType, bool isForceFully = false)
    {

        // A tap on the category already shown does nothing unless forced; forced rebuilds also
        // skip the voice line in GetDressUpSprites.
        if (itemType != currentItemType || isForceFully)
        {
            currentItemType = itemType;
            int itemTypeIndex = (int)itemType;
            var transform = grid.transform;

            // Destroy takes effect at the end of the frame, so removing children here does not
            // disturb this loop.
            foreach(Transform child in transform)
            {
                Destroy(child.gameObject);
            }

            var sprites = GetDressUpSprites(itemType, isForceFully);
            // Height, spacing and lock scale are looked up by the enum's integer value, so each
            // table needs an entry at every category's index.
            int height = Constants.DRESSUP_ITEM_IMAGE_HEIGHTS[itemTypeIndex];
            grid.cellSize = new Vector2(150, height);
            int spacing = Constants.GRID_SPACING[itemTypeIndex];
            grid.spacing = new Vector2(0, spacing);

            int index = 0;
            foreach (Sprite item in sprites)
            {
                var gridItem = Instantiate(GridItemPrefab);
                gridItem.itemIndex = index;
                gridItem.itemType = itemType;
                gridItem.GetComponent<Image>().sprite = item;

                // Items 0, 1 and 2 are always free; from index 3 on, an item is locked unless its
                // PlayerPrefs key was set to 0.
                if (index > 2 && isDressUpTypeLocked(itemType, gridItem.itemIndex))
                {
                    var lockSprite = gridItem.transform.Find("lock");
                    lockSprite.gameObject.SetActive(true);
                    lockSprite.localScale = new Vector2(Constants.GRID_ITEM_LOCK_SCALE[itemTypeIndex], Constants.GRID_ITEM_LOCK_SCALE[itemTypeIndex]);
                    gridItem.isLocked = true; 
                }

                var gridItemTransform = gridItem.transform;
                // Scale and z are reset after parenting so a new item keeps normal size and sits
                // flat in the canvas plane.
                gridItemTransform.SetParent(grid.transform);
                gridItemTransform.localScale = Vector3.one;
                var gridItemLocalPosition = gridItemTransform.localPosition;
                gridItemLocalPosition.z = 0;
                gridItemTransform.localPosition = gridItemLocalPosition;
                // gridItem is declared inside the loop, so each listener captures its own item
                // rather than the last one.
                gridItem.GetComponent<Button>().onClick.AddListener(() => { OnClickGridItem(gridItem.gameObject); });
                index++;
            }

            RectTransform rectTransform = grid.GetComponent<RectTransform>();
            // Content height is every cell plus the gaps between them, e.g. 5 items of height 200
            // with spacing 20 give 5*200 + 20*4 = 1080.
            rectTransform.sizeDelta = new Vector2(150, index * height + spacing * (index - 1));
            scrollRect.horizontalNormalizedPosition = 1;
            // Resets the horizontal position and starts the scroll view moving downward at 3500
            // units per second.
            scrollRect.velocity = new Vector2(0, -1) * 3500;
        }
    }

    /// <summary>
    /// Receives the side button's name; an unknown name still plays the tap sound but changes
    /// nothing.
    /// </summary>
    public void OnClickGridSideItem(string name)
    {
        
        SoundController.PlayTapFX();

        switch (name)
        {
            case "DressButton":
                createGrid(Constants.DressUpItemType.DRESS);
                break;
            case "EyesButton":
                createGrid(Constants.DressUpItemType.EYES);
                break;
            case "GlassesButton":
                createGrid(Constants.DressUpItemType.GLASSES);
                break;
            case "HairsButton":
                createGrid(Constants.DressUpItemType.HAIRS);
                break;
            case "ShoesButton":
                createGrid(Constants.DressUpItemType.SHOES);
                break;
            default:
                break;
        }
    }

    public void OnClickGridItem(GameObject gameobject)
    {
        var dressupItem = gameobject.GetComponent<DressUpItem>();

        if (dressupItem.isLocked)
        {
            dressupToUnclock = dressupItem;
            // Only the sprite reaches the dialogue; the item itself is kept in dressupToUnclock
            // for onVideoAdCompleted.
            UnlockItemDialgoue.show(gameobject.GetComponent<Image>().sprite);
        }
        else
        {
            character.changeDressUpItem(dressupItem);
        }
    }

    public Sprite[] GetDressUpSprites(Constants.DressUpItemType item, bool isForcefully)
    {
        Sprite[] sprites = null;
        // The jewellery line is the fallback, so GLASSES and any unlisted type play it; unlisted
        // types also return null sprites.
        AudioClip audio = SoundController.SharedController().MyJewlery;

        switch (item)
        {
            case Constants.DressUpItemType.DRESS:
                sprites = dresses;
                audio = SoundController.SharedController().ChooseADress;
                break;
            case Constants.DressUpItemType.EYES:
                sprites = eyes;
                audio = SoundController.SharedController().ColorOfMyEyes;
                break;
            case Constants.DressUpItemType.GLASSES:
                sprites = glasses;
                break;
            case Constants.DressUpItemType.HAIRS:
                sprites = hairs;
                audio = SoundController.SharedController().HowMyHairLooking;
                break;
            case Constants.DressUpItemType.SHOES:
                sprites = shoes;
                audio = SoundController.SharedController().IWantToWearNiceShoes;
                break;
            default:
                break;
        }

        if(!isForcefully) SoundController.PlayFX(audio);
        return sprites;
    }

    public bool isDressUpTypeLocked(Constants.DressUpItemType itemType, int index)
    {
        // Key is the enum name followed by the index, e.g. DRESS with index 3 gives "DRESS3"; a
        // missing key reads as 1, meaning locked.
        return PlayerPrefs.GetInt(itemType+""+index, 1) ==1 ? true : false;
    }

    public void unlockDressupItemType(Constants.DressUpItemType itemType, int index)
    {
        // Storing 0 makes isDressUpTypeLocked return false for this item from then on.
        PlayerPrefs.SetInt(itemType+""+index, 0);
    }

    public void onVideoAdCompleted(AdStatus status, string mesg)
    {
        // Statuses other than Completed are ignored and leave the item locked.
        if (status == AdStatus.Completed)
        {
            SoundController.PlayApplauseFX(1);
            unlockDressupItemType(dressupToUnclock.itemType, dressupToUnclock.itemIndex);
            // Clears the flag and hides the lock icon on the existing button, so the grid need not
            // be rebuilt.
            dressupToUnclock.isLocked = false;
            var lockSprite = dressupToUnclock.transform.Find("lock");
            lockSprite.gameObject.SetActive(false);
            character.changeDressUpItem(dressupToUnclock);
        }
    }
}
