using UnityEngine;

/// <summary>
/// A singleton kept across scene loads; a second copy destroys itself.
/// </summary>
public class SingletonDontDestoryUnity<T> : MonoBehaviour where T : SingletonDontDestoryUnity<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            return instance;
        }
    }

    public static T Prop_0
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

    public static bool Boolean_0
    {
        get
        {
            return HasInstance;
        }
    }

    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = (T)this;
        DontDestroyOnLoad(gameObject);
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
