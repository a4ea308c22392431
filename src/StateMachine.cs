/// <summary>
/// Holds states by id; SetState exits the old state and enters the new one with its arguments.
/// </summary>
public class StateMachine<T>
{
    /// <summary>
    /// Sized once from count. Every id given to AddState or SetState must lie in 0 to count-1.
    /// </summary>
    private FSMState<T>[] states;
    /// <summary>
    /// Stays -1 until the first SetState. While it is negative, Notify and Update do nothing and
    /// CurrentState is null.
    /// </summary>
    public int mCurrentId = -1;

    public StateMachine(T owner, int count)
    {
        this.states = new FSMState<T>[count];
    }

    public FSMState<T> CurrentState
    {
        get
        {
            if (this.mCurrentId < 0)
            {
                return null;
            }
            return this.states[this.mCurrentId];
        }
    }

    public void AddState(FSMState<T> state, int id)
    {
        this.states[id] = state;
    }

    public void SetState(int id, params object[] args)
    {
        if (this.mCurrentId >= 0)
        {
            // The old state exits before the id changes, so setting the current id again exits and
            // re-enters it. A SetState made inside Enter overrides this one.
            this.states[this.mCurrentId].Exit();
        }
        this.mCurrentId = id;
        this.states[id].Enter(args);
    }

    public void Notify(int eventId, params object[] args)
    {
        if (this.mCurrentId >= 0)
        {
            this.states[this.mCurrentId].Notify(eventId, args);
        }
    }

    public void Update()
    {
        if (this.mCurrentId >= 0)
        {
            this.states[this.mCurrentId].Update();
        }
    }
}
