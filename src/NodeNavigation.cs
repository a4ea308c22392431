/// <summary>
/// Steers along a path of nodes to its target, then in the given direction (or straight on when
/// it is zero). A node counts as reached within its radius; the animal then stands on it.
/// </summary>
public class NodeNavigation : Navigation
{
    private Node[] path;
    private VectorXZ direction;
    private int index = 1;

    public NodeNavigation(Animal animal, Node[] path, Node target, VectorXZ direction)
    {
        this.path = path;
        this.direction = direction;
    }

    public override VectorXZ CalculateDirection(Animal animal)
    {
        while (this.index < this.path.Length)
        {
            Node node = this.path[this.index];
            VectorXZ toNode = node.Position - animal.Position;
            if (toNode.magnitude > node.radius)
            {
                toNode.Normalize();
                return toNode;
            }
            animal.SetNode(node);
            this.index++;
        }
        if (this.direction.magnitude > 0f)
        {
            return this.direction;
        }
        return animal.ForwardXZ;
    }

    /// <summary>
    /// The node last reached.
    /// </summary>
    public override Node CurrentNode
    {
        get
        {
            return this.path[this.index - 1];
        }
    }

    /// <summary>
    /// True once the target is reached.
    /// </summary>
    public bool Arrived
    {
        get
        {
            return this.index >= this.path.Length;
        }
    }

    /// <summary>
    /// The direction taken after the target.
    /// </summary>
    public VectorXZ Direction
    {
        get
        {
            return this.direction;
        }
        set
        {
            this.direction = value;
        }
    }
}
