public class UnitManager
{
	public static UnitManager Instance = new UnitManager();
	public Unit player;
}
