/*
 * An options pop-up that only shows or hides its own object. Its close button goes through
 * UITopMenu.
 */
using UnityEngine;

/// <summary>
/// The options pop-up.
/// </summary>
public class UIOptions : MonoBehaviour
{
    public void OpenDialog()
    {
        NGUITools.SetActive(base.gameObject, true);
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }
}
