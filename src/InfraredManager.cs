using UnityEngine;

/// <summary>
/// An animal's look in thermal view.
/// </summary>
public class InfraredManager : MonoBehaviour
{
    public enum ViewMode
    {
        Normal,
        Infrared
    }

    public void SetInfrared(bool infrared)
    {
        throw new System.NotImplementedException();
    }

    public void SetAnimalDie()
    {
        throw new System.NotImplementedException();
    }
}
