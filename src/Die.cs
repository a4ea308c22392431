/// <summary>
/// Animal state: Plays its death and goes back to the factory.
/// </summary>
public class Die : FSMState<Animal>
{
    public Die(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
