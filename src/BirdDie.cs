/// <summary>
/// Animal state: A shot bird falls.
/// </summary>
public class BirdDie : FSMState<Animal>
{
    public BirdDie(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
