/*
 * Shows a video reward: 5 of the second balance for type 1, or 500 of the first for any other
 * type. The reward is credited only when CloseDialog runs. The close button goes through
 * UITopMenu.CloseDialog, which pops code 16 and calls CloseDialog here.
 */
using UnityEngine;

public class UIVideoRewardDialog : MonoBehaviour
{
    private int rewardType;

    public UILabel NumLabel;
    public UISprite IconSprite;

    public void OpenDialog(int type)
    {
        this.rewardType = type;
        NGUITools.SetActive(gameObject, true);
        if (rewardType == 1)
        {
            NumLabel.text = "x"+"5";
            IconSprite.spriteName = "moneyshop_shuijing_1";
        }
        else
        {
            NumLabel.text = "x" + "500";
            IconSprite.spriteName = "moneyshop_papaermoney_1";
        }
    }

    public void CloseDialog()
    {
        // Destroy takes effect at the end of the frame, so the credit below still runs.
        Destroy(gameObject);
        if (rewardType == 1)
        {
            PlayerDataManager.AddConisTwo(5);
        }
        else
        {
            PlayerDataManager.AddCoinsOne(500);
        }
    }

    public void ClickCloseDialog()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }

}
