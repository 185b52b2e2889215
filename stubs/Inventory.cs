// Replacement for the inventory package the game is built on (no registry serves it): items, the item
// database asset, the inventory panel and its slots, written from what the game calls and nothing more.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Serializable]
public class Item
{
    public string itemName;
    public int itemID;
    public string itemDesc;
    public int itemValue = 1;
    public int maxStack = 1;
    public Item getCopy() => (Item)MemberwiseClone();
}

public class ItemDataBaseList : ScriptableObject
{
    public List<Item> itemList = new List<Item>();
    public Item getItemByID(int id) => itemList.First(i => i.itemID == id);
}

public class ItemOnObject : MonoBehaviour
{
    public Item item;
}

public class PlayerInventory : MonoBehaviour
{
    public GameObject inventory;
}

/// <summary>On each item in the inventory: a press on it makes it the item the player works with.</summary>
public class DragItem : MonoBehaviour, IPointerDownHandler
{
    public static Item temp;
    public void OnPointerDown(PointerEventData eventData) => temp = GetComponent<ItemOnObject>().item;
}

/// <summary>On the inventory panel: its child 1 holds the slots, each slot holds at most one item object.</summary>
public class Inventory : MonoBehaviour
{
    public int width = 4, height = 5;
    public List<Item> ItemsInInventory = new List<Item>();
    ItemDataBaseList database;

    IEnumerable<ItemOnObject> Stacks()
    {
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0) yield return slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>();
        }
    }
    public void openInventory() => gameObject.SetActive(true);
    public void closeInventory() => gameObject.SetActive(false);
    public void updateItemList() => ItemsInInventory = Stacks().Select(s => s.item).ToList();

    /// <summary>Stacks the amount onto an item of that id that has room for it; false when there is none.</summary>
    public bool checkIfItemAllreadyExist(int itemID, int itemValue)
    {
        updateItemList();
        Item stack = ItemsInInventory.FirstOrDefault(i => i.itemID == itemID && i.itemValue + itemValue <= i.maxStack);
        if (stack == null) return false;
        stack.itemValue += itemValue;
        return true;
    }

    /// <summary>Puts a new item of that id and amount in the first free slot.</summary>
    public GameObject addItemToInventory(int id, int value)
    {
        if (database == null) database = Resources.Load<ItemDataBaseList>("ItemDatabase");
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0) continue;
            Item item = database.getItemByID(id).getCopy();
            item.itemValue = value;
            var itemObject = new GameObject(item.itemName, typeof(RectTransform));
            itemObject.transform.SetParent(slots.GetChild(i));
            itemObject.AddComponent<ItemOnObject>().item = item;
            itemObject.AddComponent<DragItem>();
            new GameObject("Amount", typeof(RectTransform), typeof(Text)).transform.SetParent(itemObject.transform);
            return itemObject;
        }
        return null;
    }

    /// <summary>Shows each stackable item's amount on its label.</summary>
    public void stackableSettings()
    {
        foreach (var stack in Stacks())
        {
            stack.GetComponentsInChildren<Text>(true)[0].text = stack.item.maxStack > 1 ? stack.item.itemValue.ToString() : "";
        }
    }
    public void updateDataBaseStroage()
    {
        updateItemList();
        stackableSettings();
    }
}
