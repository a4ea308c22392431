using UnityEngine;

/// <summary>
/// Animal state: Reacts to a wound, then charges or flees; a dead deer goes on to die.
/// </summary>
public class Hit : FSMState<Animal>
{
    public Hit(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        if (!this.owner.IsAlive)
        {
            this.owner.StateMachine.SetState(5);
            return;
        }
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Hit);
    }

    public override void Update()
    {
        if (this.owner.IsAnimDone())
        {
            Hit.AttackOrFlee(this.owner);
        }
    }

    /// <summary>
    /// An animal rolled to attack charges when no other animal is attacking; StartAttack refuses
    /// a leg-shot one, which then limps away from the player at the slowed run.
    /// </summary>
    public static void AttackOrFlee(Animal animal)
    {
        int state = animal.StateMachine.mCurrentId;
        if (animal.AttackPlayer && Animal.isCanStartAttack(animal))
        {
            animal.StartAttack();
        }
        if (animal.StateMachine.mCurrentId == state)
        {
            animal.Flee(animal.IsLegHit ? 2 : 0, (VectorXZ)animal.Position - SingletonUnity<PlayerCamera>.Instance.Position);
        }
    }
}
