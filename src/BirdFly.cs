/// <summary>
/// Animal state: A bird takes off and flies.
/// </summary>
public class BirdFly : FSMState<Animal>
{
    public BirdFly(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
