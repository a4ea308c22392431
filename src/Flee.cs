using UnityEngine;

/// <summary>
/// Animal state: Runs to the node that lies furthest in the flight direction; there it leaves the
/// level if the node is outside it, else it calms down. With no node that way it runs off and
/// leaves the level after five seconds.
/// </summary>
public class Flee : FSMState<Animal>
{
    private float leaveTime;

    public Flee(Animal animal) : base(animal)
    {
    }

    /// <summary>
    /// Arguments: the move mode (see Animal.SettingMovePar) and the flight direction.
    /// </summary>
    public override void Enter(params object[] args)
    {
        int moveMode = (int)args[0];
        VectorXZ direction = (VectorXZ)args[1];
        Node start = this.owner.CurrentNode;
        Node target = null;
        float best = 0f;
        Node[] nodes = Singleton<NodeManager>.Instance.GetRegionIndexNodes(start.regionIndex);
        for (int i = 0; i < nodes.Length; i++)
        {
            VectorXZ offset = nodes[i].Position - start.Position;
            float along = offset.x * direction.x + offset.z * direction.z;
            if (along > best)
            {
                best = along;
                target = nodes[i];
            }
        }
        this.leaveTime = 0f;
        if (target == null || !this.owner.AnimGo(moveMode, target, direction))
        {
            this.leaveTime = Time.time + 5f;
            this.owner.SettingMovePar(moveMode, new NodeNavigation(this.owner, new Node[] { start }, start, direction));
        }
        this.owner.PlayAnim(AnimationType.Run, WrapMode.Loop);
        this.owner.SyncAnimSpeed = true;
    }

    public override void Exit()
    {
        this.owner.SyncAnimSpeed = false;
    }

    public override void Update()
    {
        if (this.leaveTime > 0f ? Time.time < this.leaveTime : !((NodeNavigation)this.owner.Navigation).Arrived)
        {
            return;
        }
        if (this.leaveTime > 0f || this.owner.CurrentNode.levelState_0 == Node.LevelState.OutState)
        {
            Singleton<AnimalFactroy>.Instance.DestroyAnimal(this.owner, false);
        }
        else
        {
            this.owner.StateMachine.SetState(0);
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
