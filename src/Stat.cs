public class Stat
{
	public string s;
	public bool b;
	public float x;
	public float y;

	public Stat(string value)
	{
		s = value;
		b = value == "true";
		float.TryParse(value, out x);
	}
}
