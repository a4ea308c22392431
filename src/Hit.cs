/// <summary>
/// Animal state: Reacts to a wound, then flees.
/// </summary>
public class Hit : FSMState<Animal>
{
    public Hit(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
