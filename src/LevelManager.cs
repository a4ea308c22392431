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

    public LevelData LevelData_0
    {
        get
        {
            return this.LevelData;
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
    public bool Boolean_0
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
    public float Single_1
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
    /// Called when the level's scene has loaded.
    /// </summary>
    public void StartLevel()
    {
        this.Stop();
        this.levelState = LevelState.Playing;
        Messager.AnimalHit += this.OnAnimalHit;
        Messager.AnimalKilled += this.OnAnimalKilled;
        Messager.LevelTimeEnd += this.OnLevelTimeEnd;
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
        throw new System.NotImplementedException();
    }

    private void OnAnimalKilled(Animal animal)
    {
        throw new System.NotImplementedException();
    }

    private void OnLevelTimeEnd(object sender)
    {
        throw new System.NotImplementedException();
    }

    public bool IsShotGoalPart(string bodyName)
    {
        throw new System.NotImplementedException();
    }

    public bool isNeedStartLastCamera(AllShotInfo allShotInfo)
    {
        throw new System.NotImplementedException();
    }

    public int GetAnimalFillCount(int animalLevel)
    {
        throw new System.NotImplementedException();
    }

    public void MotionSpwanAnim(int regionIndex)
    {
        throw new System.NotImplementedException();
    }

    public IEnumerator WaveSpwanAnim(int regionIndex)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// PlayerCamera calls this when the last-shot show it started for the goal-completing kill is
    /// over.
    /// </summary>
    public void LastShowEnd()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// An animal's attack has landed on the player.
    /// </summary>
    public void AnimalAttackPlayer(Animal animal)
    {
        throw new System.NotImplementedException();
    }

    public void GetReward()
    {
        throw new System.NotImplementedException();
    }

    public int GetLevelReward()
    {
        throw new System.NotImplementedException();
    }

    public int GetQualityReward()
    {
        throw new System.NotImplementedException();
    }

    public int GetHeartReward()
    {
        throw new System.NotImplementedException();
    }

    public int GetBrainReward()
    {
        throw new System.NotImplementedException();
    }

    public int GetLungReward()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// A shot as the level counts it: the animal, whether it killed, and the shot itself.
    /// </summary>
    public class AllShotInfo
    {
        public AnimalData animalData_0;
        public bool bool_0;
        public Animal.ShotInfo shotInfo_0;
    }
}
