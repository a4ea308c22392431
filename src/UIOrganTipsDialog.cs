using UnityEngine;

/// <summary>
/// The tips on where the level's goal organ sits.
/// </summary>
public class UIOrganTipsDialog : MonoBehaviour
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
