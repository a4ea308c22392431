/// <summary>
/// One state of a StateMachine; the owner is the object the machine drives.
/// </summary>
public abstract class FSMState<T>
{
    protected T owner;

    public FSMState(T owner)
    {
        this.owner = owner;
    }

    public virtual void Enter(params object[] args)
    {
    }

    public virtual void Exit()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Notify(int eventId, params object[] args)
    {
    }
}
