using UnityEngine;

/// <summary>
/// Kept across scenes: the current level and player, the scene flow between the menu and the
/// levels, the ad calls and the analytics events.
/// </summary>
public class GameManger : SingletonDontDestoryUnity<GameManger>
{
    public const string BUY_ENERGY = "BUY_ENERGY";
    public const string FROM_FREE_CONTINUE = "FROM_FREE_CONTINUE";
    public const string LEVEL_FAIL = "LEVEL_FAIL";
    public const string LEVEL_UP = "LEVEL_UP";
    public const string string_2 = "string_2";
    public const string string_3 = "string_3";
    public const string string_4 = "string_4";
    public const string string_11 = "string_11";
    public const string string_16 = "string_16";
    public const string string_17 = "string_17";
    public const string string_18 = "string_18";
    public const string string_19 = "string_19";
    public const string string_20 = "string_20";
    public const string string_25 = "string_25";
    public const string string_26 = "string_26";
    public const string string_27 = "string_27";
    public const string string_34 = "string_34";

    /// <summary>
    /// The scene every level load passes through, and the menu scene.
    /// </summary>
    public const string EmptyScene = "Empty";
    public const string MenuScene = "Menu";

    private LevelManager levelManager;
    private Player player;
    private string scenceName;
    private MenuUIManager.UIState menuState;
    private int videoRewardType = 1;

    public LevelManager LevelManager
    {
        get
        {
            return this.levelManager;
        }
    }

    public Player Player
    {
        get
        {
            return this.player;
        }
    }

    /// <summary>
    /// The scene that "Empty" goes on to load.
    /// </summary>
    public string ScenceName
    {
        get
        {
            return this.scenceName;
        }
        set
        {
            this.scenceName = value;
        }
    }

    /// <summary>
    /// The state the menu scene opens at.
    /// </summary>
    public MenuUIManager.UIState MenuState
    {
        get
        {
            return this.menuState;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        this.player = new Player(DataManager.Weapons[0]);
    }

    /// <summary>
    /// The level start: a LevelManager for the level, then its scene through "Empty".
    /// </summary>
    public void StartLevel(LevelData levelData)
    {
        this.SetGameStateNone();
        this.levelManager = new LevelManager(levelData);
        this.ScenceName = levelData.ScenceName;
        PlayerDataManager.SetCurrentRegionName(levelData.RegionName);
        PlayerDataManager.SetUseAgain(false);
        Application.LoadLevel(EmptyScene);
    }

    /// <summary>
    /// Starts the level after the current one in the table.
    /// </summary>
    public void SetNext()
    {
        int index = DataManager.Levels.IndexOf(this.levelManager.LevelData);
        this.UnloadResources();
        this.StartLevel(DataManager.Levels[(index + 1) % DataManager.Levels.Count]);
    }

    public void ExitGamein(MenuUIManager.UIState state)
    {
        this.menuState = state;
        this.SetGameStateNone();
        this.UnloadResources();
        Application.LoadLevel(MenuScene);
    }

    /// <summary>
    /// Stops the current level from reacting to anything more.
    /// </summary>
    public void SetGameStateNone()
    {
        if (this.levelManager != null)
        {
            this.levelManager.Stop();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.SetGameStateNone();
    }

    public void UnloadResources()
    {
        Time.timeScale = 1f;
        Resources.UnloadUnusedAssets();
    }

    private void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == EmptyScene)
        {
            Application.LoadLevel(this.ScenceName);
            return;
        }
        if (Application.loadedLevelName != MenuScene && this.levelManager != null)
        {
            this.levelManager.StartLevel();
            if (SingletonUnity<SpecialLevelManager>.HasInstance)
            {
                SingletonUnity<SpecialLevelManager>.Instance.SpecialLevelManagerInit(this.levelManager);
            }
        }
    }

    public bool CanShowUnityAds()
    {
        return Adunion4Unity.Instance.IsVideoReady();
    }

    /// <summary>
    /// Plays the ready video; watched to its end it pays diamonds and coins in turn.
    /// </summary>
    public void ShowUnityAds()
    {
        Adunion4Unity.Instance.ShowVideo(this.OnVideoDone);
    }

    private void OnVideoDone(bool completed)
    {
        if (!completed || !SingletonUnity<UITopMenu>.HasInstance)
        {
            return;
        }
        SingletonUnity<UITopMenu>.Instance.GetVideoReward(this.videoRewardType);
        this.videoRewardType = 1 - this.videoRewardType;
    }

    public void ShowGameInFullScreen()
    {
        Adunion4Unity.Instance.ShowFullScreen("GameIn");
    }

    public void showFeatureView(int place)
    {
        Adunion4Unity.Instance.ShowFeatureView(place);
    }

    public void DisableFeatureView()
    {
        Adunion4Unity.Instance.HideFeatureView();
    }

    public void FlurrySend(string eventName)
    {
        FlurryAnalytics.LogEvent(eventName, null, null);
    }

    public void FlurrySend(string eventName, string key, string value)
    {
        FlurryAnalytics.LogEvent(eventName, key, value);
    }
}
