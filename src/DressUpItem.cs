/*
 * Data for one selectable dress-up item: its category, sprite index and lock flag.
 */
using UnityEngine;

[RequireComponent(typeof (UnityEngine.UI.Image))]
public class DressUpItem : MonoBehaviour
{
	public int itemIndex;
	public Constants.DressUpItemType itemType;
	public bool isLocked;
}
