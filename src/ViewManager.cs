using UnityEngine;

/// <summary>
/// The view mode of the level (normal or thermal) and the animals' shadows.
/// </summary>
public class ViewManager : SingletonUnity<ViewManager>
{
    private InfraredManager.ViewMode viewMode;
    private bool shadowsEnabled = true;

    public InfraredManager.ViewMode ViewMode
    {
        get
        {
            return this.viewMode;
        }
    }

    /// <summary>
    /// The thermal-view button: switches the view and every animal's look with it.
    /// </summary>
    public void ChangeViewMode()
    {
        this.viewMode = this.viewMode == InfraredManager.ViewMode.Normal ? InfraredManager.ViewMode.Infrared : InfraredManager.ViewMode.Normal;
        foreach (Animal animal in ListedUnity<Animal>.Instances)
        {
            InfraredManager infraredManager = animal.GetComponent<InfraredManager>();
            if (infraredManager != null)
            {
                infraredManager.SetInfrared(this.viewMode == InfraredManager.ViewMode.Infrared);
            }
        }
    }

    /// <summary>
    /// The moving-camera modes draw no animal shadows: animals registered after this get none.
    /// </summary>
    public void DisableShadowsBeforeRegister()
    {
        this.shadowsEnabled = false;
    }

    /// <summary>
    /// Shows or hides the animal's blob shadow (its child "Shadow").
    /// </summary>
    public void RegisterAnimalShadow(Animal animal)
    {
        Transform shadow = animal.transform.Find("Shadow");
        if (shadow != null)
        {
            shadow.renderer.enabled = this.shadowsEnabled;
        }
    }
}
