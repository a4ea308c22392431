using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test: nothing live, time at zero, no saved values, then the boot objects
/// and the first level started through the game's own level start.
/// </summary>
public static class World
{
    public static void Fresh()
    {
        Frames.Reset();
        Adunion4Unity.Reset();
        PlayerDataManager.gameEndCount = 0;
        PlayerDataManager.adReviveLevelName = null;
        SceneLoader.Boot();
    }

    public static GameManger StartLevel(int index)
    {
        Fresh();
        GameManger gameManger = SingletonDontDestoryUnity<GameManger>.Instance;
        gameManger.StartLevel(DataManager.Levels[index]);
        Frames.Step(0.1f);
        return gameManger;
    }
}
