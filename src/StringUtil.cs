/// <summary>
/// The level's objective, and its progress while playing, as text.
/// </summary>
public static class StringUtil
{
    public static string GetObjectInfoStr(LevelManager levelManager)
    {
        throw new System.NotImplementedException();
    }

    public static string GetPlayingObjectInfoStr(LevelManager levelManager)
    {
        throw new System.NotImplementedException();
    }
}
