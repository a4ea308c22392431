/*
 * Places the pop-up at the anchor's world position and fills in the level objective, such as "Hunt
 * 2 Boar: Heart". Closing is left to UITopMenu.
 */
using UnityEngine;

/// <summary>
/// The level's objective beside an anchor widget.
/// </summary>
public class UIMissionTips : MonoBehaviour
{
    public UILabel ObjectiveLabel;

    public void ShowTips(LevelData levelData, UIWidget anchorWidget)
    {
        NGUITools.SetActive(base.gameObject, true);
        // The position is copied once, so the tip does not follow the anchor if it later moves.
        base.transform.position = anchorWidget.transform.position;
        this.ObjectiveLabel.text = StringUtil.GetObjectInfoStr(new LevelManager(levelData));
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
