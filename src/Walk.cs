/*
 * Walk state. A false AnimGo sends the animal straight back to state 0. Otherwise the walk loops
 * until the navigation arrives, and any event sends it on.
 */
using UnityEngine;

/// <summary>
/// Animal state: Walks to a neighbouring node.
/// </summary>
public class Walk : FSMState<Animal>
{
    public Walk(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        if (!this.owner.AnimGo(1, 1))
        {
            this.owner.StateMachine.SetState(0);
            return;
        }
        this.owner.PlayAnim(AnimationType.Walk, WrapMode.Loop);
        this.owner.SyncAnimSpeed = true;
    }

    public override void Exit()
    {
        this.owner.SyncAnimSpeed = false;
    }

    public override void Update()
    {
        // The cast throws if Navigation is not a NodeNavigation.
        if (((NodeNavigation)this.owner.Navigation).Arrived)
        {
            this.owner.StateMachine.SetState(0);
        }
    }

    public override void Notify(int eventId, params object[] args)
    {
        // Event 1 leads to state 4, and any other event id leads to state 2.
        this.owner.StateMachine.SetState(eventId == 1 ? 4 : 2);
    }
}
