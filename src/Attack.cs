/// <summary>
/// Animal state: Strikes the player; a strike that lands fails the level.
/// </summary>
public class Attack : FSMState<Animal>
{
    public Attack(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
