using UnityEngine;

/// <summary>
/// Animal state: Plays its death and, three seconds after it is over, goes back to the factory.
/// A bird falls instead.
/// </summary>
public class Die : FSMState<Animal>
{
    private float recycleTime;

    public Die(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        if (this.owner.HasAnim(AnimationType.Fly))
        {
            this.owner.StateMachine.SetState(9);
            return;
        }
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Die);
    }

    public override void Update()
    {
        if (!this.owner.IsAnimDone())
        {
            this.recycleTime = Time.time + 3f;
        }
        else if (Time.time > this.recycleTime)
        {
            Singleton<AnimalFactroy>.Instance.DestroyAnimal(this.owner, false);
        }
    }
}
