using System.Collections.Generic;


public class UnitItemsManager
{
	public static UnitItemsManager Instance = new UnitItemsManager();
	private Dictionary<UnitData, List<ItemData>> dictUnitDataItems = new Dictionary<UnitData, List<ItemData>>();

	public List<ItemData> GetUnitItems(UnitData unitData)
	{
		if(!dictUnitDataItems.ContainsKey(unitData))
		{
			dictUnitDataItems[unitData] = new List<ItemData>();
		}
		return dictUnitDataItems[unitData];
	}

	public void AddItem(UnitData unitData, ItemData itemData)
	{
		GetUnitItems(unitData).Add(itemData);
		RefreshInventory();
	}

	public void RemoveItem(UnitData unitData, ItemData itemData)
	{
		GetUnitItems(unitData).Remove(itemData);
		RefreshInventory();
	}

	private void RefreshInventory()
	{
		if(InventoryManager.Instance.inventory != null)
		{
			InventoryManager.Instance.inventory.Refresh();
		}
	}
}
