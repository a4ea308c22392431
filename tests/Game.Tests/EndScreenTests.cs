/*
 * Drives a level to its end screen and presses its buttons. End wins through LevelTests.Kill, or
 * loses by running out of time and cancelling the revive. Click sends a button message to the
 * GameEnd object, then steps 0.1 s. The tests cover the retry cost and delay, where continue and
 * exit lead, and which tutorial, tip or ad follows each result.
 */
using UnityEngine;
using Xunit;

public class EndScreenTests
{
    /// <summary>
    /// Ends the level: won by a kill, or lost when its time ends and the revive is cancelled.
    /// </summary>
    private static void End(bool won)
    {
        if (won)
        {
            // A body kill that is not the last shot wins level 0.
            LevelTests.Kill("Boar", "Body", false);
        }
        else
        {
            Messager.OnLevelTimeEnd(null);
            // The short step lets the revive dialog appear before the cancel is sent to it.
            Frames.Step(0.1f);
            GameObject.Find("UseSummoner").SendMessage("ClickCancel");
        }
        // Gives the end screen time to come up after either result.
        Frames.Step(0.2f);
    }

    private static void Click(string method)
    {
        // SendMessage calls the named handler on GameEnd's components, as a button press would.
        GameObject.Find("GameEnd").SendMessage(method);
        Frames.Step(0.1f);
    }

    [Fact]
    public void RetrySpendsEnergyAndReloadsASecondLaterElseNothing()
    {
        World.StartLevel(0);
        End(false);
        GameInUIManager played = SingletonUnity<GameInUIManager>.Instance;
        Click("ClickRetryButton");
        // Energy reads 9 straight after retry. The old GameInUIManager is still there at 0.8 s and
        // replaced by 1.2 s, so the reload comes about a second later.
        Assert.Equal(9, PlayerDataManager.GetPlayerEnergy());
        Frames.Step(0.7f);
        Assert.Same(played, SingletonUnity<GameInUIManager>.Instance);
        Frames.Step(0.4f);
        Assert.NotSame(played, SingletonUnity<GameInUIManager>.Instance);

        World.StartLevel(0);
        PlayerDataManager.SetGameHelper(GameHelperManager.HelpState.TRUCK_STATE);
        // With no energy, retry does nothing: the same manager remains 1.6 s after the click.
        PlayerPrefs.SetInt("Energy", 0);
        End(false);
        played = SingletonUnity<GameInUIManager>.Instance;
        Click("ClickRetryButton");
        Frames.Step(1.5f);
        Assert.Same(played, SingletonUnity<GameInUIManager>.Instance);
    }

    [Fact]
    public void ContinueStartsTheNextLevelAndExitOpensTheMenuByResult()
    {
        GameManger gameManger = World.StartLevel(0);
        End(true);
        // Continue moves the same GameManger onto the second level's data.
        GameObject.Find("GameEnd").SendMessage("ClickContinueButton");
        Assert.Same(DataManager.Levels[1], gameManger.LevelManager.LevelData);

        World.StartLevel(0);
        End(true);
        // A won exit loads the Menu scene with its main menu, while a lost exit opens the mission
        // list with no main menu.
        Click("ClickExitButton");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("MainMenu"));

        World.StartLevel(0);
        End(false);
        Click("ClickExitButton");
        Assert.Equal(MenuUIManager.UIState.ShowMissionState, SingletonUnity<MenuUIManager>.Instance.CurrentState);
        Assert.Null(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void EndScreensFollowTheTutorialThenTheThermalTipThenTheResult()
    {
        World.StartLevel(0);
        End(false);
        // The first loss follows the tutorial: the hint shows the fail state and the Retry panel
        // sits at depth 14.
        Frames.Step(1f);
        Assert.Equal("TRUCK_SHOT_FAIL_STATE", LevelTests.Text("Hint"));
        Assert.Equal(14, GameObject.Find("Retry").GetComponent<UIPanel>().depth);

        // Restarts level 0 with no goal organ and a goal of one kill.
        LevelTests.Play("", 1);
        End(true);
        // The first win starts the won-shot tutorial. The next win shows no help but one
        // full-screen ad.
        Assert.True(SingletonUnity<GameInUIManager>.Instance.isHelping);
        Assert.True(SingletonUnity<GameHelperManager>.Instance.IsHelpIndexState(GameHelperManager.HELPINDEXSTATE.TRUCK_SHOT_WON_STATE));

        LevelTests.Play("", 1);
        End(true);
        Assert.False(SingletonUnity<GameInUIManager>.Instance.isHelping);
        Assert.Equal(1, Adunion4Unity.Instance.FullScreenShown);

        LevelTests.Play("Heart", 1);
        // A Heart goal brings the thermal tip. Losing then raises the weapon store to depth 14
        // without the feature view, and only the following loss shows it.
        Assert.True(SingletonUnity<GameHelperManager>.Instance.IsHelpIndexState(GameHelperManager.HELPINDEXSTATE.THERMAL_STATE_SHOT_STATE));
        End(false);
        Assert.Equal(14, GameObject.Find("WeaponStore").GetComponent<UIPanel>().depth);
        Assert.False(Adunion4Unity.Instance.FeatureViewShown);

        LevelTests.Play("", 1);
        End(false);
        Assert.True(Adunion4Unity.Instance.FeatureViewShown);
    }
}
