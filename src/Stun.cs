/// <summary>
/// Animal state: Stands stunned for a moment.
/// </summary>
public class Stun : FSMState<Animal>
{
    public Stun(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
