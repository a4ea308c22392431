using UnityEngine;

/// <summary>
/// Puts a weapon in a slot.
/// </summary>
public class ChangeWeaponDialog : MonoBehaviour
{
    public void OpenDialog(int weaponIndex, int slotIndex)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
