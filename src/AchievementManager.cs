/// <summary>
/// Counts summoner uses and toasts each achievement once it is reached.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    public void AddAchievementSummoner()
    {
        throw new System.NotImplementedException();
    }

    public void showAchievement()
    {
        throw new System.NotImplementedException();
    }
}
