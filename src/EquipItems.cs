using UnityEngine;

/// <summary>
/// Put this on your prefab to have newly instantiated prefabs instantly equip the specified items.
/// Once the prefab has been instantiated, this script will self-destruct.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of item IDs that should be equipped.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// With no IDs, nothing is equipped, but the script still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Make sure the object has the necessary component
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem( id, bi );
					// The int overload of Random.Range excludes the maximum, so quality falls in
					// 0–11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Remove this script as it's not needed anymore
		Destroy(this);
	}
}
