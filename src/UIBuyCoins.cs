using UnityEngine;

/// <summary>
/// The shop of both currencies: tab 0 coins, tab 1 diamonds, optionally at a pack.
/// </summary>
public class UIBuyCoins : MonoBehaviour
{
    public void OpenDialog(int tab)
    {
        throw new System.NotImplementedException();
    }

    public void OpenDialog(int tab, int packIndex)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
