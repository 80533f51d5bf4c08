using System.Collections.Generic;


public class AreaManager
{
	public static AreaManager Instance = new AreaManager();
	public Dictionary<UnitData, AreaData> dictUnitDataAreaData = new Dictionary<UnitData, AreaData>();

	public AreaData GetDictUnitDataAreaData(UnitData unitData)
	{
		return dictUnitDataAreaData[unitData];
	}
}
