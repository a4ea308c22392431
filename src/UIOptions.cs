using UnityEngine;

/// <summary>
/// The options pop-up.
/// </summary>
public class UIOptions : MonoBehaviour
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
