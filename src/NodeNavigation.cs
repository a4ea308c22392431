/// <summary>
/// Steers along a path of nodes to its target, then in the given direction.
/// </summary>
public class NodeNavigation : Navigation
{
    public NodeNavigation(Animal animal, Node[] path, Node target, VectorXZ direction)
    {
        throw new System.NotImplementedException();
    }

    public override VectorXZ CalculateDirection(Animal animal)
    {
        throw new System.NotImplementedException();
    }

    public override Node Node_0
    {
        get
        {
        throw new System.NotImplementedException();
        }
    }
}
