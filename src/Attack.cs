/// <summary>
/// Animal state: Strikes the player; a strike that lands fails the level.
/// </summary>
public class Attack : FSMState<Animal>
{
    /// <summary>
    /// Set once the strike has been reported, so Update calls AnimalAttackPlayer only once per
    /// entry even though IsAnimDone stays true after the clip ends.
    /// </summary>
    private bool landed;

    public Attack(Animal animal) : base(animal)
    {
    }

    public override void Enter(params object[] args)
    {
        // Cleared on each Enter so a later attack strikes again.
        this.landed = false;
        this.owner.IsMoveStopped = true;
        this.owner.PlayAnim(AnimationType.Attack);
    }

    public override void Update()
    {
        if (!this.landed && this.owner.IsAnimDone())
        {
            this.landed = true;
            SingletonDontDestoryUnity<GameManger>.Instance.LevelManager.AnimalAttackPlayer(this.owner);
        }
    }

    public override void Notify(int eventId, params object[] args)
    {
        if (eventId == 1)
        {
            this.owner.StateMachine.SetState(10);
        }
    }
}
