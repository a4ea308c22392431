/// <summary>
/// Steers an animal: the direction it should head in, and the node it is at or heading for.
/// </summary>
public abstract class Navigation
{
    public abstract VectorXZ CalculateDirection(Animal animal);

    public abstract Node CurrentNode
    {
        get;
    }
}
