using UnityEngine;

/// <summary>
/// The energy bar of the top bar.
/// </summary>
public class EnergySlider : MonoBehaviour
{
    public void CreateSlider(int maxEnergy, int energy)
    {
        throw new System.NotImplementedException();
    }

    public void UpdateSlider(int energy)
    {
        throw new System.NotImplementedException();
    }
}
