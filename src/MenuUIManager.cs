using UnityEngine;

/// <summary>
/// The menu scene's states, each a panel; it opens at the state GameManger was left with.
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

    /// <summary>
    /// One panel a state, in the order of UIState.
    /// </summary>
    public GameObject[] statePanels;

    public GameObject backButton;

    private UIState uiState;

    public UIState CurrentState
    {
        get
        {
            return this.uiState;
        }
    }

    private void Start()
    {
        this.ShowState(SingletonDontDestoryUnity<GameManger>.Instance.MenuState);
    }

    /// <summary>
    /// Every menu state goes back to the main menu.
    /// </summary>
    public void BackPreState()
    {
        if (this.uiState != UIState.MainMenuState)
        {
            this.ShowState(UIState.MainMenuState);
        }
    }

    public void SetBackButtonEnable(bool enabled)
    {
        NGUITools.SetActive(this.backButton, enabled);
    }

    private void ShowState(UIState state)
    {
        this.uiState = state;
        for (int i = 0; i < this.statePanels.Length; i++)
        {
            NGUITools.SetActive(this.statePanels[i], i == (int)state);
        }
        SingletonUnity<UITopMenu>.Instance.SetEnableOptions(state == UIState.MainMenuState);
    }
}
