/// <summary>
/// The level's objective, and its progress while playing, as text.
/// </summary>
public static class StringUtil
{
    /// <summary>
    /// "Hunt 2 Boar", with ": Heart" when the goal is an organ.
    /// </summary>
    public static string GetObjectInfoStr(LevelManager levelManager)
    {
        LevelData levelData = levelManager.LevelData;
        return "Hunt " + levelData.goal + " " + levelData.target + GetOrganStr(levelData);
    }

    /// <summary>
    /// "Boar 1/2", with ": Heart" when the goal is an organ.
    /// </summary>
    public static string GetPlayingObjectInfoStr(LevelManager levelManager)
    {
        LevelData levelData = levelManager.LevelData;
        return levelData.target + " " + levelManager.KillCount + "/" + levelData.goal + GetOrganStr(levelData);
    }

    private static string GetOrganStr(LevelData levelData)
    {
        if (string.IsNullOrEmpty(levelData.organName))
        {
            return "";
        }
        return ": " + levelData.organName;
    }
}
