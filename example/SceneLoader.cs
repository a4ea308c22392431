using UnityEngine;

/// <summary>
/// The host's part: builds each scene the game loads, the way Unity would read it from the build.
/// Every view lives in a prefab under Resources/Scenes.
/// </summary>
public static class SceneLoader
{
    /// <summary>
    /// Registers the loader and makes the boot objects, once.
    /// </summary>
    public static void Boot()
    {
        Application.SceneLoader = Load;
        if (!SingletonDontDestoryUnity<GameManger>.HasInstance)
        {
            new GameObject("GameManger").AddComponent<GameManger>();
            Spawn("AudioManager");
        }
    }

    public static void Load(string sceneName)
    {
        if (sceneName == GameManger.EmptyScene)
        {
            return;
        }
        Spawn("UIRoot");
        Spawn("TopBar");
        if (sceneName == GameManger.MenuScene)
        {
            Spawn("Menu");
            return;
        }
        Spawn("GameUI");
        Spawn("LevelCore");
        Spawn(sceneName);
    }

    private static GameObject Spawn(string prefabName)
    {
        GameObject gameObject = Object.Instantiate(Resources.Load("Scenes/" + prefabName)) as GameObject;
        gameObject.name = prefabName;
        return gameObject;
    }
}
