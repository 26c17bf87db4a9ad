/// <summary>
/// State shared by the scenes. levelNo and carNo are 1-based; the flags belong to the level being
/// played and GamePlayScript clears them when a gameplay scene starts.
/// </summary>
public class GameConstants
{
    public static int levelNo;
    public static int carNo;

    public static bool isGameOver;
    public static bool levelComplete;
    public static bool Pickup;
    public static bool StartPoint;
    public static bool crashed;
    public static bool CivilianDie;
}
