using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every live instance of T in Instances.
/// </summary>
public class ListedUnity<T> : MonoBehaviour where T : ListedUnity<T>
{
    private static List<T> list = new List<T>();

    public static List<T> Instances
    {
        get
        {
            return list;
        }
    }

    public virtual void Awake()
    {
        list.Add((T)this);
    }

    public virtual void OnDestroy()
    {
        list.Remove((T)this);
    }
}
