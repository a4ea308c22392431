using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rules of the level being played: its goal, its result and its rewards.
/// </summary>
public class LevelManager
{
    public enum LevelState
    {
        None,
        Playing,
        Won,
        Failed
    }

    private LevelData levelData;
    private LevelState levelState;
    private bool attackEnabled;
    private float musicState;
    private int killCount;
    private bool waitLastShow;
    private bool rewardPaid;
    private int qualityReward;
    private int heartReward;
    private int brainReward;
    private int lungReward;
    private bool missedOrgan;

    public LevelManager(LevelData levelData)
    {
        this.levelData = levelData;
    }

    public LevelData LevelData
    {
        get
        {
            return this.levelData;
        }
    }

    public LevelState CurrentLeveState
    {
        get
        {
            return this.levelState;
        }
    }

    /// <summary>
    /// True when animals of this level may attack the player.
    /// </summary>
    public bool AttackEnabled
    {
        get
        {
            return this.attackEnabled;
        }
        set
        {
            this.attackEnabled = value;
        }
    }

    /// <summary>
    /// 1 once the hunt music has switched to the alarm music in this level.
    /// </summary>
    public float MusicState
    {
        get
        {
            return this.musicState;
        }
        set
        {
            this.musicState = value;
        }
    }

    /// <summary>
    /// The target animals killed through the goal part so far.
    /// </summary>
    public int KillCount
    {
        get
        {
            return this.killCount;
        }
    }

    /// <summary>
    /// Called when the level's scene has loaded. After a revive (PlayerDataManager.GetUseAgain) the
    /// level goes on with its kills and shots; any other load starts it afresh.
    /// </summary>
    public void StartLevel()
    {
        this.Stop();
        if (!PlayerDataManager.GetUseAgain())
        {
            this.killCount = 0;
            this.qualityReward = 0;
            this.heartReward = 0;
            this.brainReward = 0;
            this.lungReward = 0;
            this.missedOrgan = false;
        }
        PlayerDataManager.SetUseAgain(false);
        this.rewardPaid = false;
        this.waitLastShow = false;
        this.musicState = 0f;
        this.levelState = LevelState.Playing;
        Messager.AnimalHit += this.OnAnimalHit;
        Messager.AnimalKilled += this.OnAnimalKilled;
        Messager.LevelTimeEnd += this.OnLevelTimeEnd;
        if (!string.IsNullOrEmpty(this.levelData.organName) && SingletonUnity<GameHelperManager>.Instance.GetHelperState(GameHelperManager.HelpState.THERMAL_STATE))
        {
            SingletonUnity<GameHelperManager>.Instance.ShowHelpState(GameHelperManager.HELPINDEXSTATE.THERMAL_STATE_SHOT_STATE, 1f, 0f, false);
        }
        if (this.levelData.gameMode == LevelData.GameMode.Hunt_Mode)
        {
            this.MotionSpwanAnim(this.levelData.regionIndex);
        }
    }

    /// <summary>
    /// Stops listening to the level's messages.
    /// </summary>
    public void Stop()
    {
        Messager.AnimalHit -= this.OnAnimalHit;
        Messager.AnimalKilled -= this.OnAnimalKilled;
        Messager.LevelTimeEnd -= this.OnLevelTimeEnd;
    }

    private void OnAnimalHit(Animal animal, List<Animal.HitResult> hitResults, bool isLastShot)
    {
        this.qualityReward += (int)animal.GetLastShotInfo(false).score;
        this.waitLastShow = isLastShot;
    }

    private void OnAnimalKilled(Animal animal)
    {
        BodyData bodyData = animal.GetLastShotInfo(false).bodyData;
        if (bodyData.BodyName.Contains("Heart"))
        {
            this.heartReward += bodyData.reward;
        }
        else if (bodyData.BodyName.Contains("Brain"))
        {
            this.brainReward += bodyData.reward;
        }
        else if (bodyData.BodyName.Contains("Lung"))
        {
            this.lungReward += bodyData.reward;
        }
        if (animal.AnimalData.AnimalName != this.levelData.target)
        {
            return;
        }
        if (!this.IsShotGoalPart(bodyData.BodyName))
        {
            this.missedOrgan = true;
            return;
        }
        this.killCount++;
        if (this.killCount >= this.levelData.goal)
        {
            this.levelState = LevelState.Won;
            this.Stop();
            PlayerDataManager.AddRegionLevelProgress(this.levelData.RegionName + this.levelData.missionMode);
            if (!this.waitLastShow)
            {
                this.EndLevel(GameInUIManager.State.GameOverState);
            }
        }
    }

    /// <summary>
    /// Only the motion modes count level time (SpecialLevelManager), so only they end here; a
    /// Hunt_Mode or Wave_Mode level goes on until its goal is met or an attack lands.
    /// </summary>
    private void OnLevelTimeEnd(object sender)
    {
        this.Fail();
    }

    /// <summary>
    /// A level without a goal organ counts a kill through any part.
    /// </summary>
    public bool IsShotGoalPart(string bodyName)
    {
        return string.IsNullOrEmpty(this.levelData.organName) || bodyName == this.levelData.organName;
    }

    /// <summary>
    /// True for the kill that would complete the goal.
    /// </summary>
    public bool isNeedStartLastCamera(AllShotInfo allShotInfo)
    {
        return this.levelState == LevelState.Playing && allShotInfo.isKill && allShotInfo.animalData.AnimalName == this.levelData.target && this.IsShotGoalPart(allShotInfo.shotInfo.bodyData.BodyName) && this.killCount + 1 >= this.levelData.goal;
    }

    /// <summary>
    /// How many animals may be alive at once: a wave of the level's spawn count plus the animal
    /// level.
    /// </summary>
    public int GetAnimalFillCount(int animalLevel)
    {
        return this.levelData.minSpwanCount + animalLevel;
    }

    /// <summary>
    /// Places the level's spawn count of target animals on the region's nodes in turn.
    /// </summary>
    public void MotionSpwanAnim(int regionIndex)
    {
        Node[] nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(regionIndex);
        AnimalData animalData = DataManager.GetAnimData(this.levelData.target);
        int fillCount = this.GetAnimalFillCount(this.levelData.CurrentAnimalLevel);
        for (int i = 0; i < this.levelData.minSpwanCount && nodes.Length > 0; i++)
        {
            Singleton<AnimalFactroy>.Instance.CreateAnim(animalData, nodes[i % nodes.Length], regionIndex, fillCount);
        }
    }

    /// <summary>
    /// As MotionSpwanAnim, one animal at a time, 0.5 to 1.5 seconds apart.
    /// </summary>
    public IEnumerator WaveSpwanAnim(int regionIndex)
    {
        Node[] nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(regionIndex);
        AnimalData animalData = DataManager.GetAnimData(this.levelData.target);
        int fillCount = this.GetAnimalFillCount(this.levelData.CurrentAnimalLevel);
        for (int i = 0; i < this.levelData.minSpwanCount && nodes.Length > 0; i++)
        {
            if (Singleton<AnimalFactroy>.Instance.CreateAnim(animalData, nodes[i % nodes.Length], regionIndex, fillCount) == null)
            {
                yield break;
            }
            yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
        }
    }

    /// <summary>
    /// PlayerCamera calls this when the last-shot show it started for the goal-completing kill is
    /// over.
    /// </summary>
    public void LastShowEnd()
    {
        if (this.levelState == LevelState.Won)
        {
            this.EndLevel(GameInUIManager.State.GameOverState);
        }
    }

    /// <summary>
    /// An animal's attack has landed on the player.
    /// </summary>
    public void AnimalAttackPlayer(Animal animal)
    {
        this.Fail();
    }

    /// <summary>
    /// The level is lost: the organ tips when a target died outside the goal organ, else the
    /// revive; both lead on to the end screen.
    /// </summary>
    private void Fail()
    {
        if (this.levelState != LevelState.Playing)
        {
            return;
        }
        this.levelState = LevelState.Failed;
        PlayerDataManager.AddGameFaiure();
        if (this.missedOrgan)
        {
            this.EndLevel(GameInUIManager.State.GameHelpOverState);
        }
        else
        {
            this.EndLevel(GameInUIManager.State.GamePreOverState);
        }
    }

    private void EndLevel(GameInUIManager.State state)
    {
        this.Stop();
        List<Animal> animals = ListedUnity<Animal>.Instances;
        for (int i = 0; i < animals.Count; i++)
        {
            animals[i].SetGameEnd();
        }
        SingletonUnity<GameInUIManager>.Instance.SetState(state);
    }

    /// <summary>
    /// Pays the level's rewards into the first currency, once per play of the level.
    /// </summary>
    public void GetReward()
    {
        if (this.rewardPaid)
        {
            return;
        }
        this.rewardPaid = true;
        PlayerDataManager.AddCoinsOne(this.GetLevelReward() + this.GetQualityReward() + this.GetHeartReward() + this.GetBrainReward() + this.GetLungReward());
    }

    /// <summary>
    /// The level's own reward, paid for a win only.
    /// </summary>
    public int GetLevelReward()
    {
        if (this.levelState == LevelState.Won)
        {
            return this.levelData.levelReward;
        }
        return 0;
    }

    /// <summary>
    /// The scores of every shot that hit.
    /// </summary>
    public int GetQualityReward()
    {
        return this.qualityReward;
    }

    public int GetHeartReward()
    {
        return this.heartReward;
    }

    public int GetBrainReward()
    {
        return this.brainReward;
    }

    public int GetLungReward()
    {
        return this.lungReward;
    }

    /// <summary>
    /// A shot as the level counts it: the animal, whether it killed, and the shot itself.
    /// </summary>
    public class AllShotInfo
    {
        public AnimalData animalData;
        public bool isKill;
        public Animal.ShotInfo shotInfo;
    }
}
