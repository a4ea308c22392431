/*
 * When opened, shows the organ name of the current level's goal, read from GameManger's
 * LevelManager.
 */
using UnityEngine;

/// <summary>
/// The tips on where the level's goal organ sits.
/// </summary>
public class UIOrganTipsDialog : MonoBehaviour
{
    public UILabel OrganLabel;

    public void OpenDialog()
    {
        NGUITools.SetActive(base.gameObject, true);
        this.OrganLabel.text = SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.LevelData.organName;
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        // After UITopMenu closes the dialog, this close also moves the in-game UI to its game-over
        // state.
        SingletonUnity<GameInUIManager>.Instance.SetState(GameInUIManager.State.GameOverState);
    }
}
