/// <summary>
/// Animal state: Alarmed: looks around before it flees.
/// </summary>
public class Vigilance : FSMState<Animal>
{
    public Vigilance(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        throw new System.NotImplementedException();
    }
}
