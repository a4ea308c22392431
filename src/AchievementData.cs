/// <summary>
/// One row of Data/Achievements.xml: reached when the summoner count gets to count.
/// </summary>
public class AchievementData
{
    public string AchievementName;
    public string Description;
    public int count;
}
