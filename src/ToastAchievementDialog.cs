using UnityEngine;

/// <summary>
/// Shows a reached achievement for a while.
/// </summary>
public class ToastAchievementDialog : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel DescriptionLabel;

    public void Init(AchievementData achievementData, float duration)
    {
        this.NameLabel.text = achievementData.AchievementName;
        this.DescriptionLabel.text = achievementData.Description;
        // A new toast restarts the time shown.
        base.CancelInvoke("Hide");
        base.Invoke("Hide", duration);
    }

    private void Hide()
    {
        base.gameObject.SetActiveRecursively(false);
    }
}
