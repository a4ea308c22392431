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

    /// <summary>
    /// The end screen's panel (GameEndControl).
    /// </summary>
    public GameObject gameEnd;

    private State currentState;

    public State CurrentState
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
        switch (newState)
        {
            case State.GamePauseState:
                Time.timeScale = 0f;
                SingletonDontDestoryUnity<GameManger>.Instance.showFeatureView(1);
                break;
            case State.GameBuyState:
                Time.timeScale = 0f;
                break;
            case State.GamePreOverState:
                SingletonUnity<UITopMenu>.Instance.ClikcPreOverDialog();
                break;
            case State.GameHelpOverState:
                SingletonUnity<UITopMenu>.Instance.ClikcHelpOverDialog();
                break;
            case State.GameOverState:
                NGUITools.SetActive(this.gameEnd, true);
                break;
        }
    }

    /// <summary>
    /// The level interface's drink (0) and battery (1) buttons: the in-game purchase of that item.
    /// </summary>
    public void OpenBuy(int item)
    {
        this.state = item;
        this.SetState(State.GameBuyState);
    }

    /// <summary>
    /// Back to play from the pause or the in-game shop.
    /// </summary>
    public void ReturnPause()
    {
        Time.timeScale = 1f;
        SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
        this.SetState(State.GamePlayState);
    }

    /// <summary>
    /// Back during play pauses; the back button while paused resumes. Other states keep their
    /// pop-ups.
    /// </summary>
    public void BackState(bool fromBackButton)
    {
        if (this.currentState == State.GamePlayState)
        {
            this.SetState(State.GamePauseState);
        }
        else if (this.currentState == State.GamePauseState && fromBackButton)
        {
            this.ReturnPause();
        }
    }

    /// <summary>
    /// Stops the interface from taking clicks until the next scene.
    /// </summary>
    public void SetClickEnable()
    {
        UICamera.mainCamera.GetComponent<UICamera>().enabled = false;
    }
}
