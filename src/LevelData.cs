/// <summary>
/// One row of Data/Levels.xml: where a level plays, what it asks for and what it pays.
/// </summary>
public class LevelData
{
    public enum GameMode
    {
        Wave_Mode,
        Motion_Wave_Mode,
        Motion_Hunt_Mode,
        Hunt_Mode
    }

    public enum MissionMode
    {
        LevelMode
    }

    public string LevelName;
    public string RegionName;
    public string ScenceName;
    public GameMode gameMode;
    public MissionMode missionMode;
    public string target;
    public string organName;
    public int goal;
    public float levelTime;
    public int minSpwanCount;
    public int regionIndex;
    public int regionCount;
    public int CurrentAnimalLevel;
    public int attackPlayerValue = -1;
    public int energyCost;
    public int playerValue;
    public int levelReward;
}
