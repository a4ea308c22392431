using UnityEngine;

/// <summary>
/// The energy shop.
/// </summary>
public class UIBuyEnergy : MonoBehaviour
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
