public class UnitData: Data
{
	public UnitData(string id): base("units", id) {}
}
