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
        this.OrganLabel.String_0 = SingletonDontDestoryUnity<GameManger>.Prop_0.LevelManager_0.LevelData_0.OrgameName;
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Prop_0.CloseDialog();
        SingletonUnity<GameInUIManager>.Prop_0.SetState(GameInUIManager.State.GameOverState);
    }
}
