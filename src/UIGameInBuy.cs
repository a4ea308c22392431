/*
 * Opens the in-level purchase pop-up showing exactly one item object: item 0 shows Drink, and any
 * other value shows Battery. ClickClose leaves the closing to UITopMenu.
 */
using UnityEngine;

/// <summary>
/// The in-level purchase: the drink (0) or the battery (1).
/// </summary>
public class UIGameInBuy : MonoBehaviour
{
    public GameObject Drink;
    public GameObject Battery;

    public void OpenDialog(int item)
    {
        NGUITools.SetActive(base.gameObject, true);
        NGUITools.SetActive(this.Drink, item == 0);
        NGUITools.SetActive(this.Battery, item != 0);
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
