/*
 * Tests how a level ends and pays, through LevelManager, GameInUIManager and the revive dialog. It
 * also holds helpers that EndScreenTests uses. Kill builds a bare Animal, places a ShotInfo in its
 * private list by reflection, and raises the hit and kill messages. Play restarts the running
 * GameManger on a copy of the first level with its own goal and organ. State and Text read the UI
 * back.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// An animal shot dead through the part, told to the level as Animal.ProcessingHit tells it.
    /// </summary>
    public static void Kill(string animalName, string part, bool isLastShot)
    {
        GameObject go = new GameObject(animalName);
        go.AddComponent<SphereCollider>();
        Animal animal = go.AddComponent<Animal>();
        animal.SetAnimalData(DataManager.GetAnimData(animalName));
        Animal.ShotInfo shot = new Animal.ShotInfo();
        shot.bodyData = DataManager.GetBodyData(part);
        // Score is KillValue times one more than the part's multiple; the Leg kill in
        // WonLevelEndsOnItsScreenAndPaysOnce totals 525.
        shot.score = animal.AnimalData.KillValue * (shot.bodyData.DamgeMultiple + 1f);
        // The next line fills the private shotInfoList by reflection, so listeners that read the
        // animal's shots find this kill.
        shot.isKill = true;
        ((List<Animal.ShotInfo>)typeof(Animal).GetField("shotInfoList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(animal)).Add(shot);
        // The hit message, carrying isLastShot, goes out before the kill message.
        Messager.onAnimalHit(animal, null, isLastShot);
        Messager.onAnimalKilled(animal);
        Object.Destroy(go);
    }

    /// <summary>
    /// Starts the first level of the table, with this goal, in the running world.
    /// </summary>
    public static LevelManager Play(string organName, int goal)
    {
        // MemberwiseClone is protected, so it is called by reflection. The shallow copy lets
        // organName and goal change without touching DataManager.Levels[0], which other tests
        // read.
        LevelData levelData = (LevelData)typeof(LevelData).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(DataManager.Levels[0], null);
        levelData.organName = organName;
        levelData.goal = goal;
        SingletonDontDestoryUnity<GameManger>.Instance.StartLevel(levelData);
        // One 0.1 s step lets the new level set itself up before its manager is returned.
        Frames.Step(0.1f);
        return SingletonDontDestoryUnity<GameManger>.Instance.LevelManager;
    }

    public static GameInUIManager.State State()
    {
        return SingletonUnity<GameInUIManager>.Instance.CurrentState;
    }

    public static string Text(string name)
    {
        GameObject go = GameObject.Find(name);
        UISprite sprite = go.GetComponent<UISprite>();
        // Reads a sprite by its sprite name and anything else as a UILabel. If no object has the
        // name, go is null and the call throws.
        return sprite != null ? sprite.spriteName : go.GetComponent<UILabel>().text;
    }

    [Fact]
    public void WonLevelEndsOnItsScreenAndPaysOnce()
    {
        LevelManager levelManager = World.StartLevel(0).LevelManager;
        Kill("Boar", "Leg", false);
        Frames.Step(2f);
        Assert.Equal(GameInUIManager.State.GameOverState, State());
        Assert.Equal("Mission_result_Complete", Text("Result"));
        Assert.Equal("Hunt 1 Boar", Text("Objective"));
        // The 525 total is added to the 1000 coins once; calling GetReward again still leaves
        // 1525.
        Assert.Equal("525", Text("Total"));
        Assert.Equal(1525, PlayerDataManager.GetCurrentCoinsOne());
        levelManager.GetReward();
        Assert.Equal(1525, PlayerDataManager.GetCurrentCoinsOne());
    }

    [Fact]
    public void TimeEndFailsOffersReviveAndCancelShowsFailed()
    {
        World.StartLevel(0);
        Messager.OnLevelTimeEnd(null);
        Frames.Step(0.1f);
        // Running out of time first offers the revive, showing 0 of 1 boars. Cancelling leads to
        // Failed with no coins added.
        Assert.Equal(GameInUIManager.State.GamePreOverState, State());
        Assert.Equal("Boar 0/1", Text("SummonerLevelInfo"));
        GameObject.Find("UseSummoner").SendMessage("ClickCancel");
        Frames.Step(0.5f);
        Assert.Equal("Mission_result_Failed", Text("Result"));
        Assert.Equal(1000, PlayerDataManager.GetCurrentCoinsOne());
    }

    [Fact]
    public void OnlyTargetKillsThroughTheGoalOrganCountAndTheLastShowEndsTheLevel()
    {
        World.StartLevel(0);
        LevelManager levelManager = Play("Heart", 1);
        LevelManager.AllShotInfo kill = new LevelManager.AllShotInfo();
        kill.animalData = DataManager.GetAnimData("Boar");
        kill.isKill = true;
        kill.shotInfo = new Animal.ShotInfo();
        kill.shotInfo.bodyData = DataManager.GetBodyData("Heart");
        // Only a Boar killed through the Heart asks for the last camera; a Body kill does not.
        Assert.True(levelManager.isNeedStartLastCamera(kill));
        kill.shotInfo.bodyData = DataManager.GetBodyData("Body");
        Assert.False(levelManager.isNeedStartLastCamera(kill));

        // A deer through the heart and a boar through the body both leave KillCount at 0.
        Kill("Deer", "Heart", false);
        Kill("Boar", "Body", false);
        Assert.Equal(0, levelManager.KillCount);
        Kill("Boar", "Heart", true);
        // Right after the goal kill as last shot, the UI is still in play. After the time end,
        // LastShowEnd leaves the level Won on the game-over screen, with a heart reward of 200.
        Assert.Equal(GameInUIManager.State.GamePlayState, State());
        Messager.OnLevelTimeEnd(null);
        levelManager.LastShowEnd();
        Assert.Equal(LevelManager.LevelState.Won, levelManager.CurrentLeveState);
        Assert.Equal(GameInUIManager.State.GameOverState, State());
        Assert.Equal(200, levelManager.GetHeartReward());
    }

    [Fact]
    public void FailuresOfferTheOrganTipsAfterAMissedOrganThatLeadToTheEndScreenElseTheRevive()
    {
        World.StartLevel(0);
        LevelManager levelManager = Play("Heart", 1);
        Kill("Boar", "Body", false);
        // Outside a frame nothing logs what the organ tips dialog may throw.
        Record.Exception(delegate { Messager.OnLevelTimeEnd(null); });
        // With the goal organ missed, the time end leads to the organ tips state. Closing the
        // dialog shows Failed and adds the quality reward to the 1000 coins.
        Assert.Equal(GameInUIManager.State.GameHelpOverState, State());
        GameObject.Find("UIOrganTipsDialog(Clone)").SendMessage("ClickClose");
        Frames.Step(0.5f);
        Assert.Equal("Mission_result_Failed", Text("Result"));
        Assert.True(levelManager.GetQualityReward() > 0);
        Assert.Equal(1000 + levelManager.GetQualityReward(), PlayerDataManager.GetCurrentCoinsOne());

        // On a fresh Heart level with no shot taken, an attack on the player goes straight to the
        // revive.
        Play("Heart", 1).AnimalAttackPlayer(null);
        Assert.Equal(GameInUIManager.State.GamePreOverState, State());
    }

    [Fact]
    public void ReviveUsesTheNewPlayersSummonerThenBuysWithDiamondsAndGoesOnWithTheKills()
    {
        World.StartLevel(0);
        // The goal is three kills; after one, the time end offers the single summoner left.
        Play("", 3);
        Kill("Boar", "Body", false);
        Messager.OnLevelTimeEnd(null);
        Frames.Step(0.1f);
        Assert.Equal("x 1 left.", Text("SummonerCount"));
        // After using the summoner, the second coins read 10 and the one kill is kept.
        GameObject.Find("UseSummoner").SendMessage("ClickUse");
        Frames.Step(0.2f);
        Assert.Equal(10, PlayerDataManager.GetCurrentCoinsTwo());
        Assert.Equal(1, SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.KillCount);
        Kill("Boar", "Body", false);
        Messager.OnLevelTimeEnd(null);
        Frames.Step(0.1f);
        // With no summoner left the dialog offers one for 10. With only 4 the buy fails and
        // nothing reloads.
        Assert.Null(GameObject.Find("SummonerCount"));
        Assert.Equal("10", Text("SummonerPrice"));
        GameInUIManager played = SingletonUnity<GameInUIManager>.Instance;
        PlayerPrefs.SetInt("CoinsTwo", 4);
        GameObject.Find("UseSummoner").SendMessage("ClickBuyUse");
        Frames.Step(0.2f);
        Assert.Equal(4, PlayerDataManager.GetCurrentCoinsTwo());
        Assert.Same(played, SingletonUnity<GameInUIManager>.Instance);

        // With 10 the buy spends them all and a new GameInUIManager appears. The 2 kills carry
        // over, so one more kill reaches the goal of 3.
        PlayerPrefs.SetInt("CoinsTwo", 10);
        GameObject.Find("UseSummoner").SendMessage("ClickBuyUse");
        Frames.Step(0.2f);
        Assert.Equal(0, PlayerDataManager.GetCurrentCoinsTwo());
        Assert.NotSame(played, SingletonUnity<GameInUIManager>.Instance);
        Assert.Equal(2, SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.KillCount);
        Kill("Boar", "Body", false);
        Assert.Equal(GameInUIManager.State.GameOverState, State());
    }
}
