using UnityEngine;

/// <summary>
/// The menu scene's states.
/// </summary>
public class MenuUIManager : SingletonUnity<MenuUIManager>
{
    public enum UIState
    {
        MainMenuState,
        ShowMissionState,
        ShowWeaponState,
        ShopMenuState,
        ShopWeaponUpgradeState
    }

    private UIState uiState;

    public UIState UIState_0
    {
        get
        {
            return this.uiState;
        }
    }

    public void BackPreState()
    {
        throw new System.NotImplementedException();
    }

    public void SetBackButtonEnable(bool enabled)
    {
        throw new System.NotImplementedException();
    }
}
