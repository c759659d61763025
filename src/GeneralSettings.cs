/// <summary>
/// The settings shared by every scene: coins, the hint price, and the level, game and score of
/// each world.
/// </summary>
public static class GeneralSettings
{
	public static int coins;
	public static int coinsForHint = 10;
	public static int currentWorld;
	// world 1 has levels 0 to 8, world 2 levels 0 to 9
	public static int currentLevel, pointsSum;
	public static int[] gameNumberInLevel = new int[9];
	public static int world2CurrentLevel, world2PointsSum;
	public static int[] world2GameNumberInLevel = new int[10];
}
