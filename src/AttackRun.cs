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
        this.navigation = new NodeNavigation(this.owner, new Node[] { this.owner.Node_1 }, this.owner.Node_1, this.ToPlayer());
        this.owner.SettingMovePar(0, this.navigation);
        this.owner.PlayAnim(AnimationType.AttackRun, WrapMode.Loop);
        this.owner.Boolean_1 = true;
    }

    public override void Exit()
    {
        this.owner.Boolean_1 = false;
    }

    public override void Update()
    {
        VectorXZ toPlayer = this.ToPlayer();
        this.navigation.VectorXZ_0 = toPlayer;
        if (toPlayer.Single_1 < 3f)
        {
            this.owner.StateMachine_0.SetState(7);
        }
    }

    private VectorXZ ToPlayer()
    {
        return (VectorXZ)SingletonUnity<PlayerCamera>.Prop_0.Vector3_1 - (VectorXZ)this.owner.Vector3_1;
    }

    public override void Notify(int eventId, params object[] args)
    {
        if (eventId == 1)
        {
            this.owner.StateMachine_0.SetState(10);
        }
    }
}
