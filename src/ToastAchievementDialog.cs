using UnityEngine;

/// <summary>
/// Shows a reached achievement for a while.
/// </summary>
public class ToastAchievementDialog : MonoBehaviour
{
    public void Init(AchievementData achievementData, float duration)
    {
        throw new System.NotImplementedException();
    }
}
