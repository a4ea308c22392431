using UnityEngine;

/// <summary>
/// An animal's look in thermal view: its body renderer gives way to its thermal one, which goes
/// dark once the animal is dead.
/// </summary>
public class InfraredManager : MonoBehaviour
{
    public enum ViewMode
    {
        Normal,
        Infrared
    }

    public Renderer infraredRender;

    private void Start()
    {
        if (SingletonUnity<ViewManager>.HasInstance && SingletonUnity<ViewManager>.Instance.ViewMode == ViewMode.Infrared)
        {
            this.SetInfrared(true);
        }
    }

    public void SetInfrared(bool infrared)
    {
        Animal animal = base.GetComponent<Animal>();
        animal.BodyRenderer.enabled = !infrared;
        this.infraredRender.enabled = infrared && animal.IsAlive;
    }

    public void SetAnimalDie()
    {
        this.infraredRender.enabled = false;
    }
}
