using UnityEngine;

/// <summary>
/// A scene singleton: the instance is set in Awake and cleared in OnDestroy.
/// </summary>
public class SingletonUnity<T> : MonoBehaviour where T : SingletonUnity<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return instance != null;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
