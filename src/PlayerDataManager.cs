using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs: both currencies, summoners, energy, level and
/// progress, and the flags of prompts and tutorial steps already shown.
/// </summary>
public static class PlayerDataManager
{
    // A new player's starting values.
    private const int StartCoinsOne = 1000;
    private const int StartCoinsTwo = 10;
    private const int StartSummoners = 1;
    private const int StartLevel = 1;

    /// <summary>
    /// Seconds of real time for one unit of energy to come back.
    /// </summary>
    public const float EnergySpan = 60f;

    /// <summary>
    /// The energy maximum.
    /// </summary>
    public static int maxEnergy = 10;

    /// <summary>
    /// The diamond packs of the shop, smallest first.
    /// </summary>
    public static int[] coinsTwoPacks = new int[] { 10, 25, 50, 100, 200, 500 };

    /// <summary>
    /// The coin packs of the shop, smallest first.
    /// </summary>
    public static int[] coinsOnePacks = new int[] { 1000, 2500, 5000, 10000, 20000, 50000 };

    public static int gameEndCount;

    /// <summary>
    /// The level on which the ad revive was last offered.
    /// </summary>
    public static string adReviveLevelName;

    public static bool thermalTipsShown;

    private static float lastEnergyTime = -1f;

    public static int GetCurrentCoinsOne()
    {
        return PlayerPrefs.GetInt("CoinsOne", StartCoinsOne);
    }

    public static int GetCurrentCoinsTwo()
    {
        return PlayerPrefs.GetInt("CoinsTwo", StartCoinsTwo);
    }

    public static void AddCoinsOne(int amount)
    {
        PlayerPrefs.SetInt("CoinsOne", GetCurrentCoinsOne() + amount);
    }

    public static void AddConisTwo(int amount)
    {
        PlayerPrefs.SetInt("CoinsTwo", GetCurrentCoinsTwo() + amount);
    }

    /// <summary>
    /// Spends the second currency and returns the new balance; when the balance is short it spends
    /// nothing and returns minus the shortfall.
    /// </summary>
    public static int UseCoinsTwo(int cost)
    {
        int balance = GetCurrentCoinsTwo() - cost;
        if (balance < 0)
        {
            return balance;
        }
        PlayerPrefs.SetInt("CoinsTwo", balance);
        return balance;
    }

    public static int GetSummoner()
    {
        return PlayerPrefs.GetInt("Summoner", StartSummoners);
    }

    public static void UseSummoner()
    {
        if (GetSummoner() > 0)
        {
            PlayerPrefs.SetInt("Summoner", GetSummoner() - 1);
        }
    }

    public static int GetPlayerEnergy()
    {
        return PlayerPrefs.GetInt("Energy", maxEnergy);
    }

    private static void SetPlayerEnergy(int energy)
    {
        PlayerPrefs.SetInt("Energy", Mathf.Clamp(energy, 0, maxEnergy));
    }

    /// <summary>
    /// Gives back one unit of energy for each EnergySpan of real time spent below the maximum.
    /// </summary>
    public static void UpdatePlayerEnergy()
    {
        float now = Time.realtimeSinceStartup;
        if (GetPlayerEnergy() >= maxEnergy || lastEnergyTime < 0f || lastEnergyTime > now)
        {
            lastEnergyTime = now;
            return;
        }
        while (now - lastEnergyTime >= EnergySpan && GetPlayerEnergy() < maxEnergy)
        {
            SetPlayerEnergy(GetPlayerEnergy() + 1);
            lastEnergyTime += EnergySpan;
        }
    }

    /// <summary>
    /// True when the energy covers the cost; unless checkOnly, the cost is also spent.
    /// </summary>
    public static bool UsePlayerEnergy(int cost, bool checkOnly)
    {
        if (GetPlayerEnergy() < cost)
        {
            return false;
        }
        if (!checkOnly)
        {
            SetPlayerEnergy(GetPlayerEnergy() - cost);
        }
        return true;
    }

    public static void AddFullEnergy()
    {
        SetPlayerEnergy(maxEnergy);
    }

    public static int GetPlayerLevel()
    {
        return PlayerPrefs.GetInt("PlayerLevel", StartLevel);
    }

    /// <summary>
    /// Each level needs a hundred times its number of player value.
    /// </summary>
    private static int GetLevelUpValue(int level)
    {
        return level * 100;
    }

    public static float GetPlayerLevelProgress()
    {
        return Mathf.Clamp01((float)PlayerPrefs.GetInt("PlayerValue", 0) / GetLevelUpValue(GetPlayerLevel()));
    }

    /// <summary>
    /// Adds player value and returns true when it completes a level.
    /// </summary>
    public static bool AddPlayerValue(int value)
    {
        int level = GetPlayerLevel();
        int total = PlayerPrefs.GetInt("PlayerValue", 0) + value;
        bool levelUp = false;
        while (total >= GetLevelUpValue(level))
        {
            total -= GetLevelUpValue(level);
            level++;
            levelUp = true;
        }
        PlayerPrefs.SetInt("PlayerLevel", level);
        PlayerPrefs.SetInt("PlayerValue", total);
        return levelUp;
    }

    public static void AddPlayerLevelupReward()
    {
        AddCoinsOne(GetPlayerLevel() * 100);
    }

    /// <summary>
    /// True while the notification prompt of this type has not been shown.
    /// </summary>
    public static bool ReadNotificationTips(int notifyType)
    {
        return PlayerPrefs.GetInt("NotificationTips" + notifyType, 0) == 0;
    }

    public static void SaveNotificationTips(int notifyType)
    {
        PlayerPrefs.SetInt("NotificationTips" + notifyType, 1);
    }

    public static void SaveNotification(int notifyType, bool enabled)
    {
        PlayerPrefs.SetInt("Notification" + notifyType, enabled ? 1 : 0);
    }

    public static bool GetShowFiveStarState(int index)
    {
        return PlayerPrefs.GetInt("FiveStar" + index, 0) == 0;
    }

    public static void SetShowFiveStarState(int index)
    {
        PlayerPrefs.SetInt("FiveStar" + index, 1);
    }

    public static bool ReadThremalTips()
    {
        return PlayerPrefs.GetInt("ThremalTips", 0) == 0;
    }

    public static void SaveThremalTips()
    {
        PlayerPrefs.SetInt("ThremalTips", 1);
    }

    /// <summary>
    /// Records a tutorial step as done.
    /// </summary>
    public static void SetGameHelper(GameHelperManager.HelpState helpState)
    {
        PlayerPrefs.SetInt("GameHelper" + helpState, 1);
    }

    public static bool IsGameHelperDone(GameHelperManager.HelpState helpState)
    {
        return PlayerPrefs.GetInt("GameHelper" + helpState, 0) == 1;
    }

    public static void SetUseAgain(bool useAgain)
    {
        PlayerPrefs.SetInt("UseAgain", useAgain ? 1 : 0);
    }

    public static bool GetUseAgain()
    {
        return PlayerPrefs.GetInt("UseAgain", 0) == 1;
    }

    public static int GetGameFaiure()
    {
        return PlayerPrefs.GetInt("GameFaiure", 0);
    }

    public static void AddGameFaiure()
    {
        PlayerPrefs.SetInt("GameFaiure", GetGameFaiure() + 1);
    }

    public static void RemoveGameFaiure()
    {
        PlayerPrefs.SetInt("GameFaiure", 0);
    }

    public static string GetCurrentRegionName()
    {
        return PlayerPrefs.GetString("CurrentRegion", DataManager.Levels[0].RegionName);
    }

    public static void SetCurrentRegionName(string regionName)
    {
        PlayerPrefs.SetString("CurrentRegion", regionName);
    }

    /// <summary>
    /// How many levels of a region and mission mode have been won.
    /// </summary>
    public static int GetRegionLevelProgress(string regionKey)
    {
        return PlayerPrefs.GetInt("RegionProgress" + regionKey, 0);
    }

    public static void AddRegionLevelProgress(string regionKey)
    {
        PlayerPrefs.SetInt("RegionProgress" + regionKey, GetRegionLevelProgress(regionKey) + 1);
    }
}
