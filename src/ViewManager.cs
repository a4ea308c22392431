using UnityEngine;

/// <summary>
/// The view mode of the level (normal or thermal) and the animals' shadows.
/// </summary>
public class ViewManager : SingletonUnity<ViewManager>
{
    private InfraredManager.ViewMode viewMode;

    public InfraredManager.ViewMode ViewMode_0
    {
        get
        {
            return this.viewMode;
        }
    }

    public void DisableShadowsBeforeRegister()
    {
        throw new System.NotImplementedException();
    }

    public void RegisterAnimalShadow(Animal animal)
    {
        throw new System.NotImplementedException();
    }
}
