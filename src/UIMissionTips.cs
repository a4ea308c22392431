using UnityEngine;

/// <summary>
/// The level's objective beside an anchor widget.
/// </summary>
public class UIMissionTips : MonoBehaviour
{
    public void ShowTips(LevelData levelData, UIWidget anchorWidget)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
