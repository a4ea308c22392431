/// <summary>
/// A push added to an animal's steering direction.
/// </summary>
public abstract class Adjustor
{
    public abstract VectorXZ CalculateDirection(Animal animal);
}
