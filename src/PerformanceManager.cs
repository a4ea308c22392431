/// <summary>
/// How much the device can draw.
/// </summary>
public class PerformanceManager : Singleton<PerformanceManager>
{
    public enum LevelType
    {
        LowLevel,
        HighLevel
    }

    private LevelType levelType = LevelType.HighLevel;

    public LevelType GetCurrentPerFormanceLevel()
    {
        return this.levelType;
    }
}
