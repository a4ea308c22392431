using UnityEngine;

/// <summary>
/// Shows the player's new level.
/// </summary>
public class UIPlayerLevelUp : MonoBehaviour
{
    public void OpenDialog()
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
