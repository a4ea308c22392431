using UnityEngine;

/// <summary>
/// The rating prompt. UITopMenu builds it shown and never opens it again, so closing destroys it.
/// </summary>
public class UIFiveStarDialog : MonoBehaviour
{
    public void CloseDialog()
    {
        Destroy(base.gameObject);
    }

    public void ClickClose()
    {
        SingletonUnity<UITopMenu>.Instance.CloseDialog();
    }
}
