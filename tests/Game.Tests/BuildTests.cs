/*
 * Starts level 0 and checks several things: its scene is loaded, the returned GameManger is the
 * kept singleton bound to the first level's data, and the top menu, in-game UI and special level
 * managers exist.
 */
using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void FirstLevelLoadsThroughEmptyWithItsManagers()
    {
        GameManger gameManger = World.StartLevel(0);

        Assert.Equal(DataManager.Levels[0].ScenceName, Application.loadedLevelName);
        Assert.Same(gameManger, SingletonDontDestoryUnity<GameManger>.Instance);
        Assert.Same(DataManager.Levels[0], gameManger.LevelManager.LevelData);
        Assert.True(SingletonUnity<UITopMenu>.HasInstance);
        Assert.True(SingletonUnity<GameInUIManager>.HasInstance);
        Assert.True(SingletonUnity<SpecialLevelManager>.HasInstance);
    }
}
