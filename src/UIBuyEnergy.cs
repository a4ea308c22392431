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
        this.EnergyLabel.text = PlayerDataManager.GetPlayerEnergy() + "/" + PlayerDataManager.maxEnergy;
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
