using UnityEngine;

/// <summary>
/// The energy shop, showing the energy left of the maximum.
/// </summary>
public class UIBuyEnergy : MonoBehaviour
{
    public UILabel EnergyLabel;

    public void OpenDialog()
    {
        NGUITools.SetActive(base.gameObject, true);
        this.EnergyLabel.String_0 = PlayerDataManager.GetPlayerEnergy() + "/" + PlayerDataManager.int_9;
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Prop_0.CloseDialog();
    }
}
