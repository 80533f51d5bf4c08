public class CombineManager
{
	public static CombineManager Instance = new CombineManager();

	// An item splits into the two items of its "parts", given a free slot for the extra one. With
	// test, it only checks.
	public string Split(UnitData unitData, ItemData itemData, bool test)
	{
		if(itemData == null || itemData.GetString("parts") == "")
		{
			return "splitFail";
		}
		if(UnitItemsManager.Instance.GetUnitItems(unitData).Count >= unitData.GetInt("itemSlots"))
		{
			return "splitFailNoSpace";
		}
		if(!test)
		{
			UnitItemsManager.Instance.RemoveItem(unitData, itemData);
			foreach(string part in itemData.GetString("parts").Split(' '))
			{
				UnitItemsManager.Instance.AddItem(unitData, new ItemData(part));
			}
		}
		return "splitSuccess";
	}

	// Two different parts of the same whole become the whole.
	public bool CombineItems(UnitData unitData, ItemData a, ItemData b)
	{
		string whole = a.GetString("whole");
		if(whole == "" || whole != b.GetString("whole") || a.GetString("id") == b.GetString("id"))
		{
			return false;
		}
		UnitItemsManager.Instance.RemoveItem(unitData, a);
		UnitItemsManager.Instance.RemoveItem(unitData, b);
		UnitItemsManager.Instance.AddItem(unitData, new ItemData(whole));
		return true;
	}
}
