using System;
using UnityEngine;

/// <summary>
/// A yes/cancel prompt: each button calls back with the dialog's argument. UITopMenu's CloseDialog
/// leaves this prompt's code on the stack and never closes it, so the prompt removes itself.
/// </summary>
public class UiDialog : MonoBehaviour
{
    private Action<object> onYes;
    private Action<object> onCancel;
    private object[] arguments;

    public void InitDialog(Action<object> onYes, Action<object> onCancel, object[] arguments)
    {
        this.onYes = onYes;
        this.onCancel = onCancel;
        this.arguments = arguments;
    }

    public void ClickYes()
    {
        Destroy(base.gameObject);
        this.onYes(this.arguments[0]);
    }

    public void ClickCancel()
    {
        Destroy(base.gameObject);
        this.onCancel(this.arguments[0]);
    }
}
