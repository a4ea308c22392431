using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every live instance of T in List_0.
/// </summary>
public class ListedUnity<T> : MonoBehaviour where T : ListedUnity<T>
{
    private static List<T> list = new List<T>();

    public static List<T> List_0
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
