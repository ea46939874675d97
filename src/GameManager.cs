/// <summary>
/// What the garage's buttons chose, kept in static fields so the race scene can read it.
/// </summary>
public class GameManager {

	public static string GameType = string.Empty;
	public static string myLevel = string.Empty;
	public static string CarName = string.Empty;
}
