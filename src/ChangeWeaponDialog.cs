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
        this.WeaponLabel.String_0 = DataManager.Weapons[weaponIndex].WeaponName;
        this.SlotLabel.String_0 = slotIndex.ToString();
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
