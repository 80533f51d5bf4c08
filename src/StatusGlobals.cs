public class StatusGlobals
{
	public static StatusGlobals Instance = new StatusGlobals();
	public bool inventory;
	// The pause belongs to the rest of the game.
	public bool paused;

	public bool GetPaused()
	{
		return paused;
	}
}
