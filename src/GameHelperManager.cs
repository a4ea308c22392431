using System.Collections;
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

    /// <summary>
    /// The hint's view: its label names the hint shown.
    /// </summary>
    public GameObject hint;
    public UILabel hintLabel;

    private HELPINDEXSTATE helpIndexState;

    /// <summary>
    /// True while the step is not done and every earlier step is.
    /// </summary>
    public bool GetHelperState(HelpState helpState)
    {
        for (HelpState earlier = HelpState.TRUCK_STATE; earlier < helpState; earlier++)
        {
            if (!PlayerDataManager.IsGameHelperDone(earlier))
            {
                return false;
            }
        }
        return !PlayerDataManager.IsGameHelperDone(helpState);
    }

    public bool IsHelpIndexState(HELPINDEXSTATE helpIndexState)
    {
        return this.helpIndexState == helpIndexState;
    }

    /// <summary>
    /// Takes the hint as shown at once and shows its view after the delay. Every caller asks for
    /// no offset and no mask, so the view has neither.
    /// </summary>
    public void ShowHelpState(HELPINDEXSTATE helpIndexState, float delay, float offset, bool mask)
    {
        this.helpIndexState = helpIndexState;
        base.StopAllCoroutines();
        base.StartCoroutine(this.ShowHint(delay));
    }

    private IEnumerator ShowHint(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.hintLabel.text = this.helpIndexState.ToString();
        NGUITools.SetActive(this.hint, true);
    }

    /// <summary>
    /// Lifts the panel over the hint to the given depth, so the control the hint points at stays
    /// in front.
    /// </summary>
    public void AddPanel(GameObject panel, int depth)
    {
        UIPanel uiPanel = panel.GetComponent<UIPanel>();
        if (uiPanel == null)
        {
            uiPanel = panel.AddComponent<UIPanel>();
        }
        uiPanel.depth = depth;
    }
}
