using UnityEngine;

/// <summary>
/// A singleton kept across scene loads; a second copy destroys itself.
/// </summary>
public class SingletonDontDestoryUnity<T> : SingletonUnity<T> where T : SingletonDontDestoryUnity<T>
{
    protected override void Awake()
    {
        if (HasInstance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }
}
