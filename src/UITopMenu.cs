/*
 * Drives the top bar shared by the menu and in-game screens. It shows two coin balances, the
 * player level, level progress and energy, and it manages every modal dialog laid over the screen.
 * Each opener pushes an integer code onto dialogStack. CloseDialog pops the last code, closes the
 * matching dialog and, once the stack is empty, restores the options panel, back button and
 * feature view for whichever of MenuUIManager or GameInUIManager exists. Most openers do nothing
 * while a dialog is open or lockState is non-zero. Update moves the shown energy and coin counts
 * toward the stored values every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public class UITopMenu : SingletonUnity<UITopMenu>
{
    public GameObject gameObject_0;
    public GameObject gameObject_1;
    /// <summary>
    /// Exposes gameObject_1, which SetEnableOptions always sets to the opposite of gameObject_0.
    /// </summary>
    public GameObject BackObject
    {
        get
        {
            return this.gameObject_1;
        }
    }
    public UILabel uilabel_0;
    public UILabel uilabel_1;
    public UISlider uislider_0;
    public EnergySlider energySlider_0;
    public UILabel uilabel_2;
    public UIBuyCoins uibuyCoins_0;
    public UIBuyCoinDialog uibuyCoinDialog_0;
    public UIBuyEnergy uibuyEnergy_0;
    public UIGameInBuy uigameInBuy_0;
    public UIOptions uioptions_0;
    public UIUseSummoner uiuseSummoner_0;
    public UIOrganTipsDialog uiorganTipsDialog_0;
    public ChangeWeaponDialog changeWeaponDialog_0;
    public UIPlayerLevelUp uiplayerLevelUp_0;
    public ImportTipsDialog importTipsDialog_0;
    public UIMissionTips uimissionTips_0;
    private UIFiveStarDialog fiveStarDialog;
    private UIUpgradeTipsDialog upgradeTipsDialog;
    private UiDialog notifyDialog;
    private UIVideoWaitDialog videoWaitDialog;
    private UIVideoRewardDialog videoRewardDialog;
    /// <summary>
    /// Shared scratch buffer for label text. Every writer sets Length to 0 before formatting, so
    /// text never accumulates between writes.
    /// </summary>
    private StringBuilder textBuilder = new StringBuilder();
    /// <summary>
    /// These are the values currently on screen, kept apart from the stored balances so UpdateCoins
    /// and ShowPlayerEnery can tell when the real value has moved. shownCoinsOne and shownCoinsTwo
    /// move by the step fields each frame until they match.
    /// </summary>
    private int shownEnergy;
    private int shownCoinsOne;
    private int shownCoinsTwo;
    private int coinsOneStep;
    private int coinsTwoStep;
    private bool optionsWereVisible;
    private bool infoInitialized;
    /// <summary>
    /// Open-dialog codes in opening order; the last element is the topmost dialog. The codes are 0
    /// uibuyCoins_0, 1 uibuyCoinDialog_0, 2 uibuyEnergy_0, 3 uigameInBuy_0, 4 uioptions_0, 5
    /// uiuseSummoner_0, 6 changeWeaponDialog_0, 7 uiplayerLevelUp_0, 8 importTipsDialog_0, 9
    /// five-star, 10 upgrade tips, 11 notification, 12 uimissionTips_0, 13 uiorganTipsDialog_0, 15
    /// video wait and 16 video reward.
    /// </summary>
    private List<int> dialogStack = new List<int>();
    public GameObject gameObject_2;
    /// <summary>
    /// At 0, the openers that check this field may run, and any other value blocks them. A value of
    /// 2 or more also blocks ClickBackButton.
    /// </summary>
    public int lockState;
    public bool NoDialogOpen
    {
        get
        {
            return this.dialogStack.Count == 0;
        }
    }
    /// <summary>
    /// True when the topmost entry is code 0 or 1. The emptiness check runs first so an empty list
    /// is never indexed.
    /// </summary>
    public bool IsBuyCoinsOnTop
    {
        get
        {
            return !this.NoDialogOpen && (this.dialogStack[this.dialogStack.Count - 1] == 1 || this.dialogStack[this.dialogStack.Count - 1] == 0);
        }
    }
    /// <summary>
    /// Toggles gameObject_2 only when its active flag differs, so repeated calls with the same
    /// value do nothing. A null gameObject_2 is ignored.
    /// </summary>
    public void ShowVideAds(bool visible)
    {
        if (this.gameObject_2 != null && this.gameObject_2.active != visible)
        {
            this.gameObject_2.SetActiveRecursively(visible);
        }
    }
    /// <summary>
    /// Syncs shownCoinsOne to the stored balance and writes it at once, so the next UpdateCoins
    /// sees no gap and does not animate; ShowConisTwo does the same for the second balance.
    /// </summary>
    public void ShowConisOne()
    {
        this.textBuilder.Length = 0;
        this.shownCoinsOne = PlayerDataManager.GetCurrentCoinsOne();
        this.textBuilder.AppendFormat("{0}", PlayerDataManager.GetCurrentCoinsOne());
        this.uilabel_0.text = this.textBuilder.ToString();
    }
    public void ShowConisTwo()
    {
        this.textBuilder.Length = 0;
        this.shownCoinsTwo = PlayerDataManager.GetCurrentCoinsTwo();
        this.textBuilder.AppendFormat("{0}", PlayerDataManager.GetCurrentCoinsTwo());
        this.uilabel_1.text = this.textBuilder.ToString();
    }
    /// <summary>
    /// Moves each shown balance one step toward the stored one per call, and rewrites a label only
    /// when its value changed.
    /// </summary>
    public void UpdateCoins()
    {
        if (this.shownCoinsOne != PlayerDataManager.GetCurrentCoinsOne())
        {
            // The step is a twentieth of the remaining gap, but at least 50. Example: shown 1000
            // and stored 3000 give 2000/20 = 100, so 1100 is shown next; a gap of 300 gives 15,
            // which is raised to 50.
            this.coinsOneStep = Mathf.Clamp(Mathf.Abs(this.shownCoinsOne - PlayerDataManager.GetCurrentCoinsOne()) / 20, 50, int.MaxValue);
            if (this.shownCoinsOne > PlayerDataManager.GetCurrentCoinsOne())
            {
                this.shownCoinsOne -= this.coinsOneStep;
                // An overshoot is pulled back onto the target. Example: shown 120, stored 100, gap
                // 20 gives step 50, so the count drops to 70 and is reset to 100.
                if (this.shownCoinsOne < PlayerDataManager.GetCurrentCoinsOne())
                {
                    this.shownCoinsOne = PlayerDataManager.GetCurrentCoinsOne();
                }
            }
            else
            {
                this.shownCoinsOne += this.coinsOneStep;
                if (this.shownCoinsOne > PlayerDataManager.GetCurrentCoinsOne())
                {
                    this.shownCoinsOne = PlayerDataManager.GetCurrentCoinsOne();
                }
            }
            this.textBuilder.Length = 0;
            this.textBuilder.AppendFormat("{0}", this.shownCoinsOne);
            this.uilabel_0.text = this.textBuilder.ToString();
        }
        if (this.shownCoinsTwo != PlayerDataManager.GetCurrentCoinsTwo())
        {
            // Same scheme for the second balance with a minimum step of 3. Example: a gap of 40
            // gives 40/20 = 2, which is raised to 3.
            this.coinsTwoStep = Mathf.Clamp(Mathf.Abs(this.shownCoinsTwo - PlayerDataManager.GetCurrentCoinsTwo()) / 20, 3, int.MaxValue);
            if (this.shownCoinsTwo > PlayerDataManager.GetCurrentCoinsTwo())
            {
                this.shownCoinsTwo -= this.coinsTwoStep;
                if (this.shownCoinsTwo < PlayerDataManager.GetCurrentCoinsTwo())
                {
                    this.shownCoinsTwo = PlayerDataManager.GetCurrentCoinsTwo();
                }
            }
            else
            {
                this.shownCoinsTwo += this.coinsTwoStep;
                if (this.shownCoinsTwo > PlayerDataManager.GetCurrentCoinsTwo())
                {
                    this.shownCoinsTwo = PlayerDataManager.GetCurrentCoinsTwo();
                }
            }
            this.textBuilder.Length = 0;
            this.textBuilder.AppendFormat("{0}", this.shownCoinsTwo);
            this.uilabel_1.text = this.textBuilder.ToString();
        }
    }
    /// <summary>
    /// lockState other than 0 blocks this opener. When the shop is already on the stack the panel is
    /// only re-opened on the first currency tab and no second code 0 is pushed, so one CloseDialog
    /// still removes it.
    /// </summary>
    public void ClickBuyMoney()
    {
        Debug.Log("+++ ClickBuyMoney1()");
        if (this.lockState != 0)
        {
            return;
        }
        if (this.dialogStack.Count != 0 && this.dialogStack.Contains(0))
        {
            this.uibuyCoins_0.OpenDialog(0);
            return;
        }
        // Unlike most openers this one does not require an empty stack, so the shop can open over
        // another dialog, for example over the summoner dialog through OpenBuyCoinDialog.
        this.uibuyCoins_0.OpenDialog(0);
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(0);
        // The feature view hidden here is only shown again by CloseDialog once the stack empties,
        // and only in the mission, weapon or game pause states.
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_25, GameManger.string_27, PlayerDataManager.GetPlayerLevel().ToString());
    }
    /// <summary>
    /// Pack-preselecting overload. It has no duplicate check of its own and pushes 0 on every call;
    /// OpenBuyCoinDialog checks for code 0 before calling it.
    /// </summary>
    public void ClickBuyMoney(int packIndex)
    {
        if (this.lockState != 0)
        {
            return;
        }
        this.uibuyCoins_0.OpenDialog(0, packIndex);
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(0);
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_25, GameManger.string_27, PlayerDataManager.GetPlayerLevel().ToString());
    }
    /// <summary>
    /// Options open only from an idle top bar, meaning an empty stack and lockState 0.
    /// </summary>
    public void ClickOptions()
    {
        if (this.dialogStack.Count != 0 || this.lockState != 0)
        {
            return;
        }
        this.uioptions_0.OpenDialog();
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(4);
    }
    /// <summary>
    /// Shows notification tip notifyType only when ReadNotificationTips returns true, then calls
    /// SaveNotificationTips. It reports type 0 under one event pair and any other type under
    /// another.
    /// </summary>
    public void ShowNotifyTips(int notifyType)
    {
        if (!PlayerDataManager.ReadNotificationTips(notifyType))
        {
            return;
        }
        this.ShowNotifyTipsDialog(notifyType);
        PlayerDataManager.SaveNotificationTips(notifyType);
        if (notifyType == 0)
        {
            SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_18, GameManger.string_19, PlayerDataManager.GetPlayerLevel().ToString());
        }
        else
        {
            SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_2, GameManger.string_3, PlayerDataManager.GetPlayerLevel().ToString());
        }
    }
    /// <summary>
    /// The UIDialog prefab is instantiated on first use under the first UIRoot, and localScale is
    /// reset to one after reparenting. The dialog argument is notifyType + 11; for example, type 1
    /// travels as 12, and YesNotify or CancelNotify subtract 11 to get 1 back. If notifyDialog is
    /// still set, InitDialog is not called again and the earlier argument stays.
    /// </summary>
    public void ShowNotifyTipsDialog(int notifyType)
    {
        if (this.notifyDialog == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.notifyDialog = dialogObject.GetComponent<UiDialog>();
            this.notifyDialog.InitDialog(new Action<object>(this.YesNotify), new Action<object>(this.CancelNotify), new object[]
            {
                notifyType + 11
            });
        }
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        // Code 11 is pushed with no stack or lockState check. CloseDialog leaves code 11 in place,
        // so only YesNotify and CancelNotify take it off.
        this.dialogStack.Add(11);
    }
    /// <summary>
    /// Recovers notifyType from the dialog argument and saves it with true, where CancelNotify
    /// saves false.
    /// </summary>
    public void YesNotify(object dialogArgument)
    {
        int notifyType = (int)dialogArgument - 11;
        PlayerDataManager.SaveNotification(notifyType, true);
        // Code 11 is removed before CloseDialog because CloseDialog would leave it. That call then
        // pops and closes the next entry if one exists, or otherwise runs the empty-stack restore.
        if (this.dialogStack.Contains(11))
        {
            this.dialogStack.Remove(11);
        }
        this.CloseDialog();
        // Clearing the reference makes the next ShowNotifyTipsDialog build a new dialog and
        // initialise it with its own argument.
        this.notifyDialog = null;
        if (notifyType == 0)
        {
            SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_18, GameManger.string_20, PlayerDataManager.GetPlayerLevel().ToString());
        }
        else
        {
            SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_2, GameManger.string_4, PlayerDataManager.GetPlayerLevel().ToString());
        }
    }
    public void CancelNotify(object dialogArgument)
    {
        int notifyType = (int)dialogArgument - 11;
        PlayerDataManager.SaveNotification(notifyType, false);
        if (this.dialogStack.Contains(11))
        {
            this.dialogStack.Remove(11);
        }
        this.CloseDialog();
        this.notifyDialog = null;
    }
    public void ClikcPreOverDialog()
    {
        if (this.dialogStack.Count != 0 || this.lockState != 0)
        {
            return;
        }
        this.uiuseSummoner_0.OpenDialog();
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        // Runs after SetEnableOptions(false), which had just shown gameObject_1, so both panels
        // end up hidden while code 5 is open.
        this.SetBkAndOptionEnable(false);
        this.dialogStack.Add(5);
    }
    public void ClikcHelpOverDialog()
    {
        if (this.dialogStack.Count != 0 || this.lockState != 0)
        {
            return;
        }
        // uiorganTipsDialog_0 may be unset. It is then instantiated once from Resources under the
        // first UIRoot and kept for later calls.
        if (this.uiorganTipsDialog_0 == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIOrganTipsDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.uiorganTipsDialog_0 = dialogObject.GetComponent<UIOrganTipsDialog>();
        }
        this.uiorganTipsDialog_0.OpenDialog();
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.SetBkAndOptionEnable(false);
        this.dialogStack.Add(13);
    }
    /// <summary>
    /// These two in-game purchase openers skip the empty-stack and lockState checks and do not touch
    /// the options panel; closing code 3 as the last entry resumes play through ReturnPause.
    /// </summary>
    public void ClickGameInBuyDrink()
    {
        this.uigameInBuy_0.OpenDialog(0);
        this.dialogStack.Add(3);
    }
    public void ClickGameInBuyBattery()
    {
        this.uigameInBuy_0.OpenDialog(1);
        this.dialogStack.Add(3);
    }
    /// <summary>
    /// Same flow as ClickBuyMoney, opened on tab 1 instead of 0 and reported under a different
    /// event name.
    /// </summary>
    public void ClickBuyDiamond()
    {
        Debug.Log("+++ ClickBuyDiamond1()");
        if (this.lockState != 0)
        {
            return;
        }
        if (this.dialogStack.Count != 0 && this.dialogStack.Contains(0))
        {
            this.uibuyCoins_0.OpenDialog(1);
            return;
        }
        this.uibuyCoins_0.OpenDialog(1);
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(0);
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_25, GameManger.string_26, PlayerDataManager.GetPlayerLevel().ToString());
    }
    public void ClickBuyDiamond(int packIndex)
    {
        Debug.Log("+++ ClickBuyDiamond2()");
        if (this.lockState != 0)
        {
            return;
        }
        this.uibuyCoins_0.OpenDialog(1, packIndex);
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(0);
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_25, GameManger.string_26, PlayerDataManager.GetPlayerLevel().ToString());
    }
    /// <summary>
    /// Energy purchase needs an empty stack and lockState 0. It pushes code 2 and hides the feature
    /// view like the shop does.
    /// </summary>
    public void ClickBuyEnergy()
    {
        if (this.dialogStack.Count != 0 || this.lockState != 0)
        {
            return;
        }
        this.uibuyEnergy_0.OpenDialog();
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(2);
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
    }
    /// <summary>
    /// When another dialog is open or lockState is non-zero the call just returns, and neither
    /// callback reaches the dialog.
    /// </summary>
    public void ShowSpeedUpTips(Action<object> onYes, Action<object> onNo, params object[] arguments)
    {
        if (this.dialogStack.Count != 0 || this.lockState != 0)
        {
            return;
        }
        this.importTipsDialog_0.OpenDialog(onYes, onNo, arguments);
        this.optionsWereVisible = this.gameObject_0.active;
        this.SetEnableOptions(false);
        this.dialogStack.Add(8);
    }
    public void SetEnergyDepth()
    {
    }
    /// <summary>
    /// Writes the level number and then refreshes the progress slider, so both change together.
    /// </summary>
    public void ShowPlayerLevel()
    {
        this.textBuilder.Length = 0;
        this.textBuilder.AppendFormat("{0}", PlayerDataManager.GetPlayerLevel());
        this.uilabel_2.text = this.textBuilder.ToString();
        this.ShowPlayerProgress();
    }
    /// <summary>
    /// The slider is written only when it differs from the stored progress by more than 0.001,
    /// which skips redundant writes.
    /// </summary>
    public void ShowPlayerProgress()
    {
        float progress = PlayerDataManager.GetPlayerLevelProgress();
        if (Mathf.Abs(this.uislider_0.value - progress) > 0.001f)
        {
            this.uislider_0.value = progress;
        }
    }
    /// <summary>
    /// Rebuilds the energy slider only when stored energy changed since the last call; Update calls
    /// this every frame.
    /// </summary>
    public void ShowPlayerEnery()
    {
        if (this.shownEnergy != PlayerDataManager.GetPlayerEnergy())
        {
            this.energySlider_0.UpdateSlider(PlayerDataManager.GetPlayerEnergy());
            this.shownEnergy = PlayerDataManager.GetPlayerEnergy();
        }
    }
    /// <summary>
    /// Shows or hides gameObject_0 and gives gameObject_1 the opposite state. Nothing changes while
    /// the top menu's own object is inactive, so calls made then have no effect.
    /// </summary>
    public void SetEnableOptions(bool visible)
    {
        if (!base.gameObject.active)
        {
            return;
        }
        NGUITools.SetActive(this.gameObject_0, visible);
        NGUITools.SetActive(this.gameObject_1, !visible);
    }
    /// <summary>
    /// Sets both panels to the same state recursively, unlike SetEnableOptions. It is also skipped
    /// while the top menu is inactive.
    /// </summary>
    public void SetBkAndOptionEnable(bool visible)
    {
        if (!base.gameObject.active)
        {
            return;
        }
        this.gameObject_0.SetActiveRecursively(visible);
        this.gameObject_1.SetActiveRecursively(visible);
    }
    /// <summary>
    /// Picks the first of the 6 packs whose amount is strictly greater than the shortfall; coinType
    /// 0 reads coinsOnePacks, any other value reads coinsTwoPacks. When no pack is large enough,
    /// packIndex stays -1 and is passed on as is. Returns without doing anything if the shop is
    /// already on the stack.
    /// </summary>
    public void OpenBuyCoinDialog(int coinType, int shortfall)
    {
        if (this.dialogStack.Contains(0))
        {
            return;
        }
        int packIndex = -1;
        if (coinType == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                // If the amounts were 100, 300 and 1000, a shortfall of 100 would skip index 0,
                // because an equal amount does not count, and would pick index 1.
                if (PlayerDataManager.coinsOnePacks[i] > shortfall)
                {
                    packIndex = i;
                    break;
                }
            }
        }
        else
        {
            for (int j = 0; j < 6; j++)
            {
                if (PlayerDataManager.coinsTwoPacks[j] > shortfall)
                {
                    packIndex = j;
                    break;
                }
            }
        }
        if (coinType == 0)
        {
            this.ClickBuyMoney(packIndex);
        }
        else
        {
            this.ClickBuyDiamond(packIndex);
        }
    }
    /// <summary>
    /// Opens only on an empty stack. Unlike the shop openers it ignores lockState.
    /// </summary>
    public void ChangWeaponDialog(int weaponIndex, int slotIndex)
    {
        if (this.dialogStack.Count != 0)
        {
            return;
        }
        this.changeWeaponDialog_0.OpenDialog(weaponIndex, slotIndex);
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.dialogStack.Add(6);
    }
    /// <summary>
    /// Opens only with an empty stack and only while a GameInUIManager instance exists.
    /// </summary>
    public void OpenLevelUpDialog()
    {
        if (this.dialogStack.Count != 0 || !SingletonUnity<GameInUIManager>.HasInstance)
        {
            return;
        }
        this.uiplayerLevelUp_0.OpenDialog();
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.dialogStack.Add(7);
    }
    /// <summary>
    /// Instantiates the five-star prefab once and keeps it. Entry 9 later lets CloseDialog reach
    /// its CloseDialog.
    /// </summary>
    public void OpenFiveStarTips()
    {
        if (this.dialogStack.Count != 0)
        {
            return;
        }
        if (this.fiveStarDialog == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIFiveStarDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.fiveStarDialog = dialogObject.GetComponent<UIFiveStarDialog>();
        }
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.dialogStack.Add(9);
        SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.string_34);
    }
    /// <summary>
    /// Same pattern as OpenFiveStarTips, using code 10 and sending no event.
    /// </summary>
    public void OpenUpgradeTips()
    {
        if (this.dialogStack.Count != 0)
        {
            return;
        }
        if (this.upgradeTipsDialog == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIUpgradeTipsDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.upgradeTipsDialog = dialogObject.GetComponent<UIUpgradeTipsDialog>();
        }
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.dialogStack.Add(10);
    }
    /// <summary>
    /// Has no guards, so each call pushes another code 12, and each entry needs its own
    /// CloseDialog.
    /// </summary>
    public void OpenTips(LevelData levelData, UIWidget anchorWidget)
    {
        this.optionsWereVisible = false;
        this.SetEnableOptions(false);
        this.dialogStack.Add(12);
        this.uimissionTips_0.ShowTips(levelData, anchorWidget);
    }
    /// <summary>
    /// The Contains(15) check keeps a single wait entry however often this is called. Unlike most
    /// openers it leaves the options panel as it is.
    /// </summary>
    public void WaitVideoStart()
    {
        if (this.dialogStack.Contains(15))
        {
            return;
        }
        this.optionsWereVisible = false;
        if (this.videoWaitDialog == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIVideoWaitDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.videoWaitDialog = dialogObject.GetComponent<UIVideoWaitDialog>();
        }
        this.videoWaitDialog.OpenDialog();
        this.dialogStack.Add(15);
    }
    /// <summary>
    /// Same guard, using code 16. rewardType is handed to the dialog, which credits the reward when
    /// it closes.
    /// </summary>
    public void GetVideoReward(int rewardType)
    {
        if (this.dialogStack.Contains(16))
        {
            return;
        }
        this.optionsWereVisible = false;
        if (this.videoRewardDialog == null)
        {
            GameObject dialogObject = UnityEngine.Object.Instantiate(Resources.Load("UIVideoRewardDialog")) as GameObject;
            dialogObject.transform.parent = UIRoot.list[0].transform;
            dialogObject.transform.localScale = Vector3.one;
            this.videoRewardDialog = dialogObject.GetComponent<UIVideoRewardDialog>();
        }
        this.videoRewardDialog.OpenDialog(rewardType);
        this.dialogStack.Add(16);
    }
    /// <summary>
    /// Pops only the topmost entry and closes its dialog, and does nothing on an empty stack. Each
    /// entry is removed before its dialog's CloseDialog runs, so NoDialogOpen and IsBuyCoinsOnTop
    /// already reflect the pop during the close.
    /// </summary>
    public void CloseDialog()
    {
        int index = this.dialogStack.Count;
        if (index == 0)
        {
            return;
        }
        switch (this.dialogStack[index - 1])
        {
            case 0:
                this.dialogStack.RemoveAt(index - 1);
                this.uibuyCoins_0.CloseDialog();
                // In the pre-over and help-over game states both panels are hidden again. This
                // undoes the gameObject_1 that the shop opener showed through
                // SetEnableOptions(false), leaving them as ClikcPreOverDialog and
                // ClikcHelpOverDialog set them.
                if (SingletonUnity<GameInUIManager>.HasInstance && (SingletonUnity<GameInUIManager>.Instance.CurrentState == GameInUIManager.State.GamePreOverState || SingletonUnity<GameInUIManager>.Instance.CurrentState == GameInUIManager.State.GameHelpOverState))
                {
                    this.SetBkAndOptionEnable(false);
                }
                break;
            case 1:
                this.dialogStack.RemoveAt(index - 1);
                this.uibuyCoinDialog_0.CloseDialog();
                if (SingletonUnity<GameInUIManager>.HasInstance && (SingletonUnity<GameInUIManager>.Instance.CurrentState == GameInUIManager.State.GamePreOverState || SingletonUnity<GameInUIManager>.Instance.CurrentState == GameInUIManager.State.GameHelpOverState))
                {
                    this.SetBkAndOptionEnable(false);
                }
                break;
            case 2:
                this.dialogStack.RemoveAt(index - 1);
                this.uibuyEnergy_0.CloseDialog();
                break;
            case 3:
                this.dialogStack.RemoveAt(index - 1);
                this.uigameInBuy_0.CloseDialog();
                // Play resumes through ReturnPause only when this was the last open dialog.
                if (this.dialogStack.Count == 0)
                {
                    SingletonUnity<GameInUIManager>.Instance.ReturnPause();
                }
                break;
            case 4:
                this.dialogStack.RemoveAt(index - 1);
                this.uioptions_0.CloseDialog();
                break;
            case 5:
                this.dialogStack.RemoveAt(index - 1);
                this.uiuseSummoner_0.CloseDialog();
                break;
            case 6:
                this.dialogStack.RemoveAt(index - 1);
                this.changeWeaponDialog_0.CloseDialog();
                break;
            case 7:
                this.dialogStack.RemoveAt(index - 1);
                this.uiplayerLevelUp_0.CloseDialog();
                break;
            case 8:
                this.dialogStack.RemoveAt(index - 1);
                this.importTipsDialog_0.CloseDialog();
                break;
            case 9:
                this.dialogStack.RemoveAt(index - 1);
                this.fiveStarDialog.CloseDialog();
                break;
            case 10:
                this.dialogStack.RemoveAt(index - 1);
                this.upgradeTipsDialog.CloseDialog();
                break;
            // Code 11 stays on the stack here; YesNotify and CancelNotify remove it themselves
            // before calling this method.
            case 11:
                break;
            case 12:
                this.dialogStack.RemoveAt(index - 1);
                this.uimissionTips_0.CloseDialog();
                break;
            case 13:
                this.dialogStack.RemoveAt(index - 1);
                this.uiorganTipsDialog_0.CloseDialog();
                break;
            case 15:
                this.dialogStack.RemoveAt(index - 1);
                this.videoWaitDialog.CloseDialog();
                break;
            case 16:
                this.dialogStack.RemoveAt(index - 1);
                this.videoRewardDialog.CloseDialog();
                break;
            // Codes with no case, such as 14, are removed without closing anything.
            default:
                this.dialogStack.RemoveAt(index - 1);
                break;
        }
        // Empty-stack restore. Options are hidden first and shown again only on the main menu. The
        // mission and weapon screens get feature view 0, and the game pause state gets feature
        // view 1. The back button is re-enabled whenever a MenuUIManager exists.
        if (this.dialogStack.Count == 0)
        {
            this.SetEnableOptions(false);
            if (SingletonUnity<MenuUIManager>.HasInstance)
            {
                SingletonUnity<MenuUIManager>.Instance.SetBackButtonEnable(true);
                if (SingletonUnity<MenuUIManager>.Instance.CurrentState == MenuUIManager.UIState.ShowMissionState || SingletonUnity<MenuUIManager>.Instance.CurrentState == MenuUIManager.UIState.ShowWeaponState)
                {
                    if (SingletonUnity<UITopMenu>.Instance.NoDialogOpen)
                    {
                        SingletonDontDestoryUnity<GameManger>.Instance.showFeatureView(0);
                    }
                }
                else if (SingletonUnity<MenuUIManager>.Instance.CurrentState == MenuUIManager.UIState.MainMenuState)
                {
                    this.SetEnableOptions(true);
                }
            }
            if (SingletonUnity<GameInUIManager>.HasInstance && SingletonUnity<GameInUIManager>.Instance.CurrentState == GameInUIManager.State.GamePauseState)
            {
                SingletonDontDestoryUnity<GameManger>.Instance.showFeatureView(1);
            }
        }
    }
    /// <summary>
    /// The back action is ignored while lockState is 2 or more.
    /// </summary>
    public void ClickBackButton()
    {
        // Both managers are checked independently, so if both exist each one steps back.
        if (SingletonUnity<MenuUIManager>.HasInstance && this.lockState < 2)
        {
            SingletonUnity<MenuUIManager>.Instance.BackPreState();
        }
        if (SingletonUnity<GameInUIManager>.HasInstance && this.lockState < 2)
        {
            SingletonUnity<GameInUIManager>.Instance.BackState(true);
        }
    }
    /// <summary>
    /// Resets the shown counters to the stored values, so UpdateCoins and ShowPlayerEnery start
    /// from equality instead of animating up from zero. The energy slider is built from maxEnergy
    /// and the current energy.
    /// </summary>
    private void InitInfo()
    {
        this.ShowConisOne();
        this.ShowConisTwo();
        this.ShowPlayerLevel();
        this.energySlider_0.CreateSlider(PlayerDataManager.maxEnergy, PlayerDataManager.GetPlayerEnergy());
        this.shownEnergy = PlayerDataManager.GetPlayerEnergy();
        this.infoInitialized = true;
    }
    /// <summary>
    /// Values are re-read on show only after Start has run InitInfo once, because infoInitialized
    /// is false until then.
    /// </summary>
    public void SetTopShow(bool visible)
    {
        NGUITools.SetActive(base.gameObject, visible);
        if (visible && this.infoInitialized)
        {
            this.InitInfo();
        }
    }
    /// <summary>
    /// The toast prefab is created once under the first UIRoot and reactivated on every call. Init
    /// runs only if the object carries ToastAchievementDialog.
    /// </summary>
    public void Toast(AchievementData achievementData, float duration)
    {
        if (this.toastObject == null)
        {
            this.toastObject = (UnityEngine.Object.Instantiate(Resources.Load("ToastAchievementDialog")) as GameObject);
            this.toastObject.transform.parent = UIRoot.list[0].transform;
            this.toastObject.transform.localScale = Vector3.one;
        }
        this.toastObject.SetActiveRecursively(true);
        ToastAchievementDialog component = this.toastObject.GetComponent<ToastAchievementDialog>();
        if (component != null)
        {
            component.Init(achievementData, duration);
        }
    }
    private GameObject toastObject;
    private void Start()
    {
        this.InitInfo();
    }
    /// <summary>
    /// UpdatePlayerEnergy runs before ShowPlayerEnery so the slider compares against this frame's
    /// energy.
    /// </summary>
    private void Update()
    {
        PlayerDataManager.UpdatePlayerEnergy();
        this.ShowPlayerEnery();
        this.UpdateCoins();
    }
}
