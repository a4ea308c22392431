/// <summary>
/// Animal state: A charging animal that is hit stands stunned, then charges again (or, shot in
/// the leg, limps away).
/// </summary>
public class Stun : FSMState<Animal>
{
    public Stun(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Stun);
    }

    public override void Update()
    {
        if (this.owner.IsAnimDone())
        {
            Hit.AttackOrFlee(this.owner);
        }
    }
}
