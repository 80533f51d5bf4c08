public class AreaData: Data
{
	public AreaData(string id): base("areas", id) {}
}
