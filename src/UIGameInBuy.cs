using UnityEngine;

/// <summary>
/// The in-level purchase: the drink (0) or the battery (1).
/// </summary>
public class UIGameInBuy : MonoBehaviour
{
    public void OpenDialog(int item)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
