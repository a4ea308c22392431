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

    public List<Animal> Animals
    {
        get
        {
            return this.animals;
        }
    }

    public VectorXZ Position
    {
        get
        {
            return base.transform.position;
        }
    }

    private void Awake()
    {
        Singleton<NodeManager>.Instance.Register(this);
    }

    /// <summary>
    /// A point within the node's radius where an animal of the given size stands clear of the
    /// node's other animals; after ten tries it takes the last point drawn.
    /// </summary>
    public VectorXZ GetRandomEmptyPosition(float size)
    {
        VectorXZ position = this.Position;
        for (int i = 0; i < 10; i++)
        {
            Vector2 offset = Random.insideUnitCircle * this.radius;
            position = this.Position + new VectorXZ(offset.x, offset.y);
            bool empty = true;
            for (int j = 0; j < this.animals.Count; j++)
            {
                if ((position - this.animals[j].Position).magnitude < size + this.animals[j].BodyRadius)
                {
                    empty = false;
                }
            }
            if (empty)
            {
                break;
            }
        }
        return position;
    }
}
