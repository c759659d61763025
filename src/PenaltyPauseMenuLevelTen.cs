/// <summary>
/// The penalty menu of world 2's last level pair.
/// </summary>
public class PenaltyPauseMenuLevelTen : PenaltyPauseMenu
{
}
