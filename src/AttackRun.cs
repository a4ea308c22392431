/// <summary>
/// Animal state: Runs at the player.
/// </summary>
public class AttackRun : FSMState<Animal>
{
    public AttackRun(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
