using System;
using UnityEngine;

/// <summary>
/// The in-game interface's state: playing, paused, buying, the revive and help pop-ups, the end
/// screen. Panels follow the state through mAction.
/// </summary>
public class GameInUIManager : SingletonUnity<GameInUIManager>
{
    public enum State
    {
        GamePlayState,
        GamePauseState,
        GameBuyState,
        GamePreOverState,
        GameHelpOverState,
        GameOverState
    }

    public Action<State> mAction;

    /// <summary>
    /// What GameBuyState buys: 0 the drink, any other value the battery.
    /// </summary>
    public int state;

    public bool isHelping;

    private State currentState;

    public State State_0
    {
        get
        {
            return this.currentState;
        }
    }

    public void SetState(State newState)
    {
        this.currentState = newState;
        if (this.mAction != null)
        {
            this.mAction(newState);
        }
    }

    public void ReturnPause()
    {
        throw new NotImplementedException();
    }

    public void BackState(bool fromBackButton)
    {
        throw new NotImplementedException();
    }

    public void SetClickEnable()
    {
        throw new NotImplementedException();
    }
}
