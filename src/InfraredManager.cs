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
        if (SingletonUnity<ViewManager>.Boolean_0 && SingletonUnity<ViewManager>.Prop_0.ViewMode_0 == ViewMode.Infrared)
        {
            this.SetInfrared(true);
        }
    }

    public void SetInfrared(bool infrared)
    {
        Animal animal = base.GetComponent<Animal>();
        animal.Renderer_0.enabled = !infrared;
        this.infraredRender.enabled = infrared && animal.Boolean_6;
    }

    public void SetAnimalDie()
    {
        this.infraredRender.enabled = false;
    }
}
