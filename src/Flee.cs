/// <summary>
/// Animal state: Runs away along the nodes.
/// </summary>
public class Flee : FSMState<Animal>
{
    public Flee(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
