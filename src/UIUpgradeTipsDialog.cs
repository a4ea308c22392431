/*
 * Both buttons pop this dialog through UITopMenu.CloseDialog, which calls CloseDialog here to
 * destroy it; OK then leaves the game for the weapon upgrade shop.
 */
using UnityEngine;

public class UIUpgradeTipsDialog : MonoBehaviour
{
    public void CloseDialog()
    {
        Destroy(gameObject);
    }

    public void ClickoK()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        SingletonDontDestoryUnity<GameManger>.Instance.ExitGamein(MenuUIManager.UIState.ShopWeaponUpgradeState);
    }

    public void ClickNo()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }
}
