using System;
using UnityEngine;

/// <summary>
/// A yes/no prompt whose answers call back with the arguments it was opened with.
/// </summary>
public class ImportTipsDialog : MonoBehaviour
{
    private Action<object> onYes;
    private Action<object> onNo;
    private object[] arguments;

    public void OpenDialog(Action<object> onYes, Action<object> onNo, params object[] arguments)
    {
        NGUITools.SetActive(base.gameObject, true);
        this.onYes = onYes;
        this.onNo = onNo;
        this.arguments = arguments;
    }

    public void CloseDialog()
    {
        NGUITools.SetActive(base.gameObject, false);
    }

    /// <summary>
    /// The prompt leaves the stack before the answer runs, so the answer may open another pop-up.
    /// </summary>
    public void ClickYes()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        this.onYes(this.arguments[0]);
    }

    public void ClickNo()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
        this.onNo(this.arguments[0]);
    }
}
