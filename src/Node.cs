using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A place animals stand on and move between: its region, its links and the animals on it.
/// </summary>
public class Node : MonoBehaviour
{
    public enum LevelState
    {
        InState,
        OutState
    }

    public int regionIndex;
    public LevelState levelState_0;
    public float radius = 3f;
    public Node[] links;
    private List<Animal> animals = new List<Animal>();

    public List<Animal> List_1
    {
        get
        {
            return this.animals;
        }
    }

    public VectorXZ VectorXZ_0
    {
        get
        {
            return base.transform.position;
        }
    }

    public VectorXZ GetRandomEmptyPosition(float size)
    {
        throw new System.NotImplementedException();
    }
}
