using UnityEngine;

/// <summary>
/// Animal state: A bird takes off, climbs away along its heading and leaves the level after ten
/// seconds.
/// </summary>
public class BirdFly : FSMState<Animal>
{
    private float leaveTime;

    public BirdFly(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Fly, WrapMode.Loop);
        this.leaveTime = Time.time + 10f;
    }

    public override void Update()
    {
        if (this.owner.isStartLastShow)
        {
            return;
        }
        this.owner.Position += (this.owner.transform.forward + Vector3.up * 0.3f) * (this.owner.AnimalData.maxSpeedRun * Time.deltaTime);
        if (Time.time > this.leaveTime)
        {
            Singleton<AnimalFactroy>.Instance.DestroyAnimal(this.owner, false);
        }
    }
}
