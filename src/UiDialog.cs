using System;
using UnityEngine;

/// <summary>
/// A yes/cancel prompt: each button calls back with the dialog's argument.
/// </summary>
public class UiDialog : MonoBehaviour
{
    public void InitDialog(Action<object> onYes, Action<object> onCancel, object[] arguments)
    {
        throw new System.NotImplementedException();
    }
}
