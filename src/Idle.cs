using UnityEngine;

/// <summary>
/// Animal state: Stands on its node; after a while it walks on.
/// </summary>
public class Idle : FSMState<Animal>
{
    private float walkTime;

    public Idle(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Idle, WrapMode.Loop);
        this.walkTime = Time.time + Random.Range(3f, 6f);
    }

    public override void Update()
    {
        if (Time.time > this.walkTime)
        {
            this.owner.StateMachine.SetState(1);
        }
    }

    public override void Notify(int eventId, params object[] args)
    {
        this.owner.StateMachine.SetState(eventId == 1 ? 4 : 2);
    }
}
