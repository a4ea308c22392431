/*
 * Each frame points a NodeNavigation, built on the animal's current node alone, along the offset
 * from the animal to the player. Once that offset is shorter than 3 units the animal moves to
 * state 7, and event 1 moves it to state 10.
 */
using UnityEngine;

/// <summary>
/// Animal state: Runs at the player and strikes once near.
/// </summary>
public class AttackRun : FSMState<Animal>
{
    private NodeNavigation navigation;

    public AttackRun(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.navigation = new NodeNavigation(this.owner, new Node[] { this.owner.CurrentNode }, this.owner.CurrentNode, this.ToPlayer());
        this.owner.SettingMovePar(0, this.navigation);
        this.owner.PlayAnim(AnimationType.AttackRun, WrapMode.Loop);
        // Turned on here and off in Exit, so the synced animation speed never outlasts this state.
        this.owner.SyncAnimSpeed = true;
    }

    public override void Exit()
    {
        this.owner.SyncAnimSpeed = false;
    }

    public override void Update()
    {
        VectorXZ toPlayer = this.ToPlayer();
        this.navigation.Direction = toPlayer;
        if (toPlayer.magnitude < 3f)
        {
            this.owner.StateMachine.SetState(7);
        }
    }

    private VectorXZ ToPlayer()
    {
        return (VectorXZ)SingletonUnity<PlayerCamera>.Instance.Position - this.owner.Position;
    }

    public override void Notify(int eventId, params object[] args)
    {
        if (eventId == 1)
        {
            this.owner.StateMachine.SetState(10);
        }
    }
}
