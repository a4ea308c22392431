using UnityEngine;

/// <summary>
/// Counts summoner uses and toasts each achievement once it is reached.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    private const float ToastTime = 3f;

    public void AddAchievementSummoner()
    {
        PlayerPrefs.SetInt("AchievementSummoner", PlayerPrefs.GetInt("AchievementSummoner", 0) + 1);
    }

    /// <summary>
    /// One toast a call: the top bar has a single toast, so a second one at once would hide the
    /// first; a further reached achievement waits for the next call.
    /// </summary>
    public void showAchievement()
    {
        int summoners = PlayerPrefs.GetInt("AchievementSummoner", 0);
        foreach (AchievementData achievement in DataManager.Achievements)
        {
            if (summoners >= achievement.count && PlayerPrefs.GetInt("Achievement" + achievement.AchievementName, 0) == 0)
            {
                PlayerPrefs.SetInt("Achievement" + achievement.AchievementName, 1);
                SingletonUnity<UITopMenu>.Instance.Toast(achievement, ToastTime);
                return;
            }
        }
    }
}
