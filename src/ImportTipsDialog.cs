using System;
using UnityEngine;

/// <summary>
/// A yes/no prompt whose answers call back with the arguments it was opened with.
/// </summary>
public class ImportTipsDialog : MonoBehaviour
{
    public void OpenDialog(Action<object> onYes, Action<object> onNo, params object[] arguments)
    {
        throw new System.NotImplementedException();
    }

    public void CloseDialog()
    {
        throw new System.NotImplementedException();
    }
}
