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
        if (!this.owner.Boolean_6)
        {
            this.owner.StateMachine_0.SetState(5);
            return;
        }
        this.owner.Boolean_7 = true;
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
        int state = animal.StateMachine_0.Int32_0;
        if (animal.AttackPlayer && Animal.isCanStartAttack(animal))
        {
            animal.StartAttack();
        }
        if (animal.StateMachine_0.Int32_0 == state)
        {
            animal.Flee(animal.Boolean_0 ? 2 : 0, (VectorXZ)animal.Vector3_1 - (VectorXZ)SingletonUnity<PlayerCamera>.Prop_0.Vector3_1);
        }
    }
}
