using UnityEngine;


public class ItemManager
{
	public static ItemManager Instance = new ItemManager();
	public Sprite[] sprites;

	// The pickup lies at the item's "pos", in the area given.
	public void SpawnItem(ItemData itemData, AreaData areaData)
	{
		Item item = UIUtilities.CreatePrefab("InvertMouseSystem/Items/Prefabs/Item", null).GetComponent<Item>();
		item.transform.localPosition = new Vector3(itemData.GetStat("pos").x, itemData.GetStat("pos").y, 0f);
		itemData.GetStat("area").s = areaData.GetString("id");
		item.SetItemData(itemData);
	}

	// The unit takes the item when it has a free slot, and the pickup is gone.
	public void ShowItemPrompt(Unit unit, Item item)
	{
		if(UnitItemsManager.Instance.GetUnitItems(unit.unitData).Count >= unit.unitData.GetInt("itemSlots"))
		{
			return;
		}
		UnitItemsManager.Instance.AddItem(unit.unitData, item.GetItemData());
		InteractableManager.Instance.dictUnitInteractable.Remove(unit.unitData);
		Object.Destroy(item.gameObject);
	}
}
