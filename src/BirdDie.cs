using UnityEngine;

/// <summary>
/// Animal state: A shot bird falls to the ground and goes back to the factory three seconds later.
/// </summary>
public class BirdDie : FSMState<Animal>
{
    private float fallSpeed;

    public BirdDie(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        this.fallSpeed = 0f;
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Fall, WrapMode.Loop);
    }

    public override void Update()
    {
        RaycastHit hit;
        if (this.owner.isStartLastShow || !Animal.GetGroundPointInfo(this.owner.Position, 2048, out hit))
        {
            return;
        }
        this.fallSpeed += 9.8f * Time.deltaTime;
        Vector3 position = this.owner.Position;
        position.y = Mathf.Max(hit.point.y, position.y - this.fallSpeed * Time.deltaTime);
        this.owner.Position = position;
        if (Time.time > this.owner.DeathTime + 3f && position.y <= hit.point.y)
        {
            Singleton<AnimalFactroy>.Instance.DestroyAnimal(this.owner, false);
        }
    }
}
