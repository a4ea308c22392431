/// <summary>
/// What every table row about an animal shares.
/// </summary>
public class BaseAData
{
    public enum AnimalType
    {
        normal,
        Deer
    }
}
