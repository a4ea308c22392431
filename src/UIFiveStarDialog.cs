using UnityEngine;

/// <summary>
/// The rating prompt.
/// </summary>
public class UIFiveStarDialog : MonoBehaviour
{
    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
