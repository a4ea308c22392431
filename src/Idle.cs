/// <summary>
/// Animal state: Stands on its node; after a while it walks on.
/// </summary>
public class Idle : FSMState<Animal>
{
    public Idle(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
