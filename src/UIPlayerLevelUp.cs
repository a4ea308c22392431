/*
 * Shows the level stored in PlayerDataManager at the moment it opens, so AddPlayerValue must save
 * the new level first.
 */
using UnityEngine;

/// <summary>
/// Shows the player's new level.
/// </summary>
public class UIPlayerLevelUp : MonoBehaviour
{
    public UILabel LevelLabel;

    public void OpenDialog()
    {
        NGUITools.SetActive(base.gameObject, true);
        this.LevelLabel.text = PlayerDataManager.GetPlayerLevel().ToString();
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }
}
