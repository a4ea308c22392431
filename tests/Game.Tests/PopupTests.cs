/*
 * Tests the top menu's popups on a fresh world with level 0 started. Each popup is opened through
 * the UITopMenu singleton or a message sent to a scene object, then the test checks labels, the
 * NoDialogOpen flag, saved preferences, time scale and scene state. Helpers look objects up by
 * name on every call, so a closed dialog shows up as a null find. Tests run one at a time because
 * they share singletons and scene state.
 */
using System;
using UnityEngine;
using Xunit;

public class PopupTests
{
    /// <summary>
    /// The getter reads the singleton on every access, so no test keeps a reference from before
    /// World.Fresh.
    /// </summary>
    private static UITopMenu Top
    {
        get { return SingletonUnity<UITopMenu>.Instance; }
    }

    private static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Returns a label's text, or the UISprite's sprite name when the object has no UILabel, so
    /// numbers and icons compare as one string. It throws if the object is missing or has neither
    /// component.
    /// </summary>
    private static string Text(string name)
    {
        UILabel label = Find(name).GetComponent<UILabel>();
        return label != null ? label.text : Find(name).GetComponent<UISprite>().spriteName;
    }

    private static void Click(string name, string method)
    {
        Find(name).SendMessage(method);
        // The zero-length step lets one frame run, so closed dialogs are gone from Find and labels
        // have refreshed before the caller asserts.
        Frames.Step(0f);
    }

    [Fact]
    public void EachOpenerShowsItsDialogAndItsCloseButtonHidesIt()
    {
        World.StartLevel(0);
        // 100 is the value that PlayerLevelRisesAtItsThreshold shows lifts level 1 to 2. The
        // expected "2" for LevelUp depends on it.
        PlayerDataManager.AddPlayerValue(100);
        // The arrays are parallel: opener i on TopBar must show dialogs[i]. For i below 3, the
        // dialog's text must equal shown[i]. The fourth dialog has no entry, so the compare is
        // null against null and only its opening and closing are checked.
        string[] openers = { "ClickBuyEnergy", "OpenLevelUpDialog", "ClikcHelpOverDialog", "OpenFiveStarTips" };
        string[] dialogs = { "BuyEnergy", "LevelUp", "UIOrganTipsDialog(Clone)", "UIFiveStarDialog(Clone)" };
        string[] shown = { "10/10", "2", DataManager.Levels[0].organName };
        for (int i = 0; i < openers.Length; i++)
        {
            Click("TopBar", openers[i]);
            Assert.NotNull(Find(dialogs[i]));
            Assert.Equal(i < shown.Length ? shown[i] : null, i < shown.Length ? Text(dialogs[i]) : null);
            Click(dialogs[i], "ClickClose");
            Assert.Null(Find(dialogs[i]));
            // The stack must be empty after each close, or the next opener would refuse to open
            // over the leftover popup.
            Assert.True(Top.NoDialogOpen);
        }
        Top.ChangWeaponDialog(0, 1);
        // Joins the ChangeWeapon text and the WeaponSlot text with a space.
        Assert.Equal("Rifle 1", Text("ChangeWeapon") + " " + Text("WeaponSlot"));
        Click("ChangeWeapon", "ClickClose");
        Assert.Null(Find("ChangeWeapon"));
    }

    [Fact]
    public void EmptyStackOpenersRefuseOverAPopupOrTheLock()
    {
        World.StartLevel(0);
        Top.ClickOptions();
        // Options is open, so BuyEnergy must not stack over it and nothing named BuyEnergy
        // appears.
        Top.ClickBuyEnergy();
        Assert.Null(Find("BuyEnergy"));
        Top.CloseDialog();
        // With lockState at 1, even an empty stack refuses, so neither Options nor BuyMoney opens.
        Top.lockState = 1;
        Top.ClickOptions();
        Top.ClickBuyMoney();
        Assert.True(Top.NoDialogOpen);
        Assert.Null(Find("OptionsDialog"));
    }

    [Fact]
    public void ShopOpensAtFirstPackAboveShortfallAsOneEntry()
    {
        World.StartLevel(0);
        Top.OpenBuyCoinDialog(1, 10);
        // A second open while the shop is up must not add an entry: one CloseDialog below empties
        // the stack.
        Top.OpenBuyCoinDialog(1, 0);
        Assert.Equal("moneyshop_shuijing_1 x25", Text("BuyCoinsTab") + " " + Text("BuyCoinsPack"));
        Top.ClickBuyMoney();
        // ClickBuyMoney switches the tab in place. Its pack label reads empty, which gives the
        // trailing space.
        Assert.Equal("moneyshop_papaermoney_1 ", Text("BuyCoinsTab") + " " + Text("BuyCoinsPack"));
        Top.CloseDialog();
        Assert.True(Top.NoDialogOpen);
        Assert.Null(Find("BuyCoins"));
        // A shortfall of 50000 leaves the pack label empty.
        Top.OpenBuyCoinDialog(0, 50000);
        Assert.Equal("", Text("BuyCoinsPack"));
    }

    [Fact]
    public void NotifyPromptStaysUntilAnsweredOnce()
    {
        World.StartLevel(0);
        Top.ShowNotifyTips(1);
        // CloseDialog does not dismiss this prompt; only an answer does.
        Top.CloseDialog();
        Assert.False(Top.NoDialogOpen);
        Click("UIDialog(Clone)", "ClickCancel");
        // Cancel stores 0 under the key made from the prompt's argument. The default of -1 would
        // show that nothing was saved.
        Assert.Equal(0, PlayerPrefs.GetInt("Notification1", -1));
        Assert.True(Top.NoDialogOpen);
        Assert.Null(Find("UIDialog(Clone)"));
        Top.ShowNotifyTips(0);
        Click("UIDialog(Clone)", "ClickYes");
        Assert.Equal(1, PlayerPrefs.GetInt("Notification0", -1));
        Assert.True(Top.NoDialogOpen);
    }

    [Fact]
    public void SpeedUpPromptAnswersWithItsArgument()
    {
        World.StartLevel(0);
        // Slots 0 and 2 record each callback's argument, and slot 1 records whether the popup had
        // already closed when yes ran. The expected {7, true, 8} checks both arguments and the
        // close-before-callback order.
        object[] answers = new object[3];
        Action<object> yes = delegate(object argument) { answers[0] = argument; answers[1] = Top.NoDialogOpen; };
        Action<object> no = delegate(object argument) { answers[2] = argument; };
        Top.ShowSpeedUpTips(yes, no, 7);
        Click("ImportTips", "ClickYes");
        Top.ShowSpeedUpTips(yes, no, 8);
        Click("ImportTips", "ClickNo");
        Assert.Equal(new object[] { 7, true, 8 }, answers);
        Assert.Null(Find("ImportTips"));
    }

    [Fact]
    public void VideoWaitClosesAfterFiveSecondsOrForAReadyAdWhoseRewardPaysOnClose()
    {
        World.StartLevel(0);
        Top.WaitVideoStart();
        // With timeScale at 0 the wait still ends: 4.9 s keeps the dialog open and 5.1 s closes
        // it.
        Time.timeScale = 0f;
        Frames.Step(4.9f);
        Assert.NotNull(Find("UIVideoWaitDialog(Clone)"));
        Frames.Step(0.2f);
        Assert.Null(Find("UIVideoWaitDialog(Clone)"));
        Time.timeScale = 1f;
        Top.WaitVideoStart();
        // A ready ad ends the wait well before five seconds; 0.6 s is enough.
        Adunion4Unity.Instance.SetVideoReady(true);
        Frames.Step(0.6f);
        Assert.Null(Find("UIVideoWaitDialog(Clone)"));
        Adunion4Unity.Instance.FinishVideo(true);
        Assert.Equal("x5 moneyshop_shuijing_1", Text("NumLabel") + " " + Text("IconSprite"));
        Click("UIVideoRewardDialog(Clone)", "ClickCloseDialog");
        Assert.Null(Find("NumLabel"));
        // The reward is paid on close: 10 starting diamonds plus 5 gives 15. The Diamonds label
        // catches up after one more frame.
        Assert.Equal(15, PlayerDataManager.GetCurrentCoinsTwo());
        Frames.Step(0.1f);
        Assert.Equal("15", Text("Diamonds"));
    }

    [Fact]
    public void UpgradeNoClosesAndOkLeavesForTheUpgradeShop()
    {
        GameManger gameManger = World.StartLevel(0);
        Top.OpenUpgradeTips();
        Click("UIUpgradeTipsDialog(Clone)", "ClickNo");
        Assert.Null(Find("UIUpgradeTipsDialog(Clone)"));
        Top.OpenUpgradeTips();
        // OK loads the menu scene and puts the GameManger from StartLevel into the weapon upgrade
        // shop state.
        Click("UIUpgradeTipsDialog(Clone)", "ClickoK");
        Assert.Equal(GameManger.MenuScene, Application.loadedLevelName);
        Assert.Equal(MenuUIManager.UIState.ShopWeaponUpgradeState, gameManger.MenuState);
    }

    [Fact]
    public void EachReachedAchievementToastsOnce()
    {
        World.StartLevel(0);
        AchievementManager manager = Singleton<AchievementManager>.Instance;
        manager.showAchievement();
        Assert.Null(Find("AchievementName"));
        // Five summoner additions reach two achievements. Each showAchievement shows the next one
        // not yet shown, and after 3.1 s the first toast is gone.
        for (int i = 0; i < 5; i++)
        {
            manager.AddAchievementSummoner();
        }
        manager.showAchievement();
        Assert.Equal("FirstRevive", Text("AchievementName"));
        Frames.Step(3.1f);
        Assert.Null(Find("AchievementName"));
        manager.showAchievement();
        Assert.Equal("FiveRevives", Text("AchievementName"));
    }

    [Fact]
    public void TheLevelsBuyButtonOpensItsItemAndOnlyItsCloseResumes()
    {
        World.StartLevel(0);
        // The argument "1" selects the item: Battery shows and Drink does not.
        Find("GameUI").SendMessage("OpenBuy", "1");
        // Back is ignored while the buy dialog is open; the dialog stays and time stays stopped.
        Click("TopBar", "ClickBackButton");
        Assert.Equal("Battery", Text("Battery"));
        Assert.Null(Find("Drink"));
        Assert.False(Top.NoDialogOpen);
        Assert.Equal(0f, Time.timeScale);
        Click("GameInBuy", "ClickClose");
        Assert.Null(Find("GameInBuy"));
        Assert.True(Top.NoDialogOpen);
        Assert.Equal(GameInUIManager.State.GamePlayState, SingletonUnity<GameInUIManager>.Instance.CurrentState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BackPausesAndResumesALevelAndStepsBackInTheMenu()
    {
        World.StartLevel(0);
        // Inside a level, Back toggles: the first press pauses with timeScale 0 and the second
        // resumes at 1.
        Click("TopBar", "ClickBackButton");
        Assert.Equal(GameInUIManager.State.GamePauseState, SingletonUnity<GameInUIManager>.Instance.CurrentState);
        Assert.Equal(0f, Time.timeScale);
        Click("TopBar", "ClickBackButton");
        Assert.Equal(1f, Time.timeScale);

        SingletonDontDestoryUnity<GameManger>.Instance.ExitGamein(MenuUIManager.UIState.ShowMissionState);
        // One frame lets the menu load. Back from the mission screen then returns to the main
        // menu.
        Frames.Step(0f);
        Click("TopBar", "ClickBackButton");
        Assert.Equal(MenuUIManager.UIState.MainMenuState, SingletonUnity<MenuUIManager>.Instance.CurrentState);
    }
}
