/// <summary>
/// Animal state: Walks to another node.
/// </summary>
public class Walk : FSMState<Animal>
{
    public Walk(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
