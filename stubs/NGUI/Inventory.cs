// Replacement for the NGUI inventory example classes that EquipItems calls (InvDatabase,
// InvBaseItem, InvGameItem, InvEquipment), written from its calls, not NGUI's code.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public int id;
    public string name;
    public int minItemLevel = 1;
    public int maxItemLevel = 1;
}

/// <summary>Holds items; FindByID looks through every enabled database.</summary>
public class InvDatabase : MonoBehaviour
{
    static readonly List<InvDatabase> databases = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable()
    {
        databases.Add(this);
    }

    void OnDisable()
    {
        databases.Remove(this);
    }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase database in databases)
            foreach (InvBaseItem item in database.items)
                if (item.id == id)
                    return item;
        return null;
    }
}

public class InvGameItem
{
    public enum Quality { Broken, Cracked, Worn, Plain, Sturdy, Fine, Polished, Superior, Masterwork, Enchanted, Heroic, Mythic }

    public readonly int id;
    public readonly InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel;

    public InvGameItem(int id, InvBaseItem item)
    {
        this.id = id;
        baseItem = item;
    }

    public override string ToString()
    {
        return baseItem.name + " (id " + id + ", " + quality + ", level " + itemLevel + ")";
    }
}

/// <summary>Keeps what is equipped.</summary>
public class InvEquipment : MonoBehaviour
{
    public List<InvGameItem> equipped = new List<InvGameItem>();

    public void Equip(InvGameItem item)
    {
        equipped.Add(item);
    }
}
