/// <summary>
/// Play state shared between the scripts: startGame while the level is played, pauseOn while a
/// menu holds it.
/// </summary>
public static class Variables
{
	public static bool startGame;
	public static bool pauseOn;
}
