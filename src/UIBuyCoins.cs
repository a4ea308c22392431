using UnityEngine;

/// <summary>
/// The shop of both currencies: tab 0 coins, tab 1 diamonds, optionally at a pack (-1 for none).
/// </summary>
public class UIBuyCoins : MonoBehaviour
{
    public UISprite TabSprite;
    public UILabel PackLabel;

    public void OpenDialog(int tab)
    {
        this.OpenDialog(tab, -1);
    }

    public void OpenDialog(int tab, int packIndex)
    {
        NGUITools.SetActive(base.gameObject, true);
        int[] packs = tab == 0 ? PlayerDataManager.coinsOnePacks : PlayerDataManager.coinsTwoPacks;
        this.TabSprite.spriteName = tab == 0 ? "moneyshop_papaermoney_1" : "moneyshop_shuijing_1";
        this.PackLabel.text = packIndex < 0 ? "" : "x" + packs[packIndex];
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
