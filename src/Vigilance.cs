/// <summary>
/// Animal state: Alarmed: looks around, then charges the player if it may, else flees.
/// </summary>
public class Vigilance : FSMState<Animal>
{
    public Vigilance(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Alert);
    }

    public override void Update()
    {
        if (this.owner.IsAnimDone())
        {
            Hit.AttackOrFlee(this.owner);
        }
    }

    public override void Notify(int eventId, params object[] args)
    {
        if (eventId == 1)
        {
            this.owner.StateMachine.SetState(4);
        }
    }
}
