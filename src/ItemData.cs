public class ItemData: Data
{
	public ItemData(string id): base("items", id) {}
}
