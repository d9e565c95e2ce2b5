/*
 * Shared enums, per-type tables and screen-ratio helpers used by both the dress-up and
 * dish-washing games.
 */
using UnityEngine;

public static class Constants
{
	#region Enums
	public enum DressUpItemType
	{
		DRESS,
		EYES,
		GLASSES,
		HAIRS,
		SHOES,
	}
	
	public enum DishWashingItemType
	{
		PLATE,
		CUP
	}
	#endregion

	#region DressUpItem
	public const int TOTAL_DRESSUP_ITEM_TYPES = 5;
	
	/// <summary>
	/// Every per-type array here is indexed by (int)DressUpItemType, so its entries follow the
	/// order DRESS, EYES, GLASSES, HAIRS, SHOES.
	/// </summary>
	public static int[] DRESSUP_ITEM_IMAGE_HEIGHTS = new int[TOTAL_DRESSUP_ITEM_TYPES] {316, 60, 60, 282, 159};
	public static int[] DRESSUP_ITEM_TOTAL_IMAGES = new int[TOTAL_DRESSUP_ITEM_TYPES] {10, 6, 3, 7, 9};

    public static int[] GRID_SPACING = new int[TOTAL_DRESSUP_ITEM_TYPES] {0, 40, 80, 5, 10};

	public static float[] GRID_ITEM_LOCK_SCALE = new float[TOTAL_DRESSUP_ITEM_TYPES]{0.9f, 0.5f, 0.5f, 0.5f, 0.5f};

	/// <summary>
	/// Written by Character whenever an item is picked; holds the chosen index for each type,
	/// starting at 0.
	/// </summary>
	public static int[] selectedDressUpImageIndices = new int[TOTAL_DRESSUP_ITEM_TYPES];
	#endregion

	#region DishWashing
	public const int TOTAL_DISH_WASHING_ITEM_TYPES = 2;
	
	public static int[] DISHWASHING_ITEM_TOTAL_IMAGES = new int[TOTAL_DISH_WASHING_ITEM_TYPES] {5, 3};
	public static int[] DISHWASHING_ITEM_TOTAL_DIRT_IMAGES = new int[TOTAL_DISH_WASHING_ITEM_TYPES] {3, 3};
	
	public const int DISHWASHING_GAME_TIME = 40; //in seconds
	public const int DISHES_TO_UNLOCK_ITEM = 10;
	#endregion

	/// <summary>
	/// Returns the current height/width divided by the reference. A screen matching the reference
	/// gives 1.0, and a 1080×1920 portrait screen gives 1.778/1.667 ≈ 1.067.
	/// </summary>
	public static float getAdjustedScreenRatio(){
		float referenceRatio = 1.6666666f;

		float currentRatio  = (float)Screen.height/ (float)Screen.width;
		float ratio = currentRatio / referenceRatio;

		return ratio;
	}

	/// <summary>
	/// Scales both components by that ratio, e.g. (100, 50) becomes about (106.7, 53.3) on that
	/// screen.
	/// </summary>
	public static Vector2 getAdjustedScreenRect(Vector2 rect){
		float ratio = getAdjustedScreenRatio ();

		rect.x *= ratio;
		rect.y *= ratio;

		return rect;

	}
}
