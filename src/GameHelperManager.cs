using UnityEngine;

/// <summary>
/// The tutorial: its steps TRUCK, SHOT and THERMAL in order, and the hint shown.
/// </summary>
public class GameHelperManager : SingletonUnity<GameHelperManager>
{
    public enum HelpState
    {
        TRUCK_STATE,
        SHOT_STATE,
        THERMAL_STATE
    }

    public enum HELPINDEXSTATE
    {
        NONE,
        TRUCK_SHOT_FAIL_STATE,
        TRUCK_SHOT_WON_STATE,
        THERMAL_STATE_SHOT_STATE,
        THERMAL_STATE_GO_WEAPON_STATE
    }

    public bool GetHelperState(HelpState helpState)
    {
        throw new System.NotImplementedException();
    }

    public bool IsHelpIndexState(HELPINDEXSTATE helpIndexState)
    {
        throw new System.NotImplementedException();
    }

    public void ShowHelpState(HELPINDEXSTATE helpIndexState, float delay, float offset, bool mask)
    {
        throw new System.NotImplementedException();
    }

    public void AddPanel(GameObject panel, int depth)
    {
        throw new System.NotImplementedException();
    }
}
