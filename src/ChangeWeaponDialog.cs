using UnityEngine;

/// <summary>
/// Puts a weapon in a slot: shows the weapon's name and the slot.
/// </summary>
public class ChangeWeaponDialog : MonoBehaviour
{
    public UILabel WeaponLabel;
    public UILabel SlotLabel;

    public void OpenDialog(int weaponIndex, int slotIndex)
    {
        NGUITools.SetActive(base.gameObject, true);
        this.WeaponLabel.text = DataManager.Weapons[weaponIndex].WeaponName;
        this.SlotLabel.text = slotIndex.ToString();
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
