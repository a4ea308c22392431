using UnityEngine;

/// <summary>
/// The single coin pack offer.
/// </summary>
public class UIBuyCoinDialog : MonoBehaviour
{
    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }
}
