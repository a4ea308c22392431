using UnityEngine;

/// <summary>
/// The energy bar of the top bar: the share of the maximum, and the count as text.
/// </summary>
public class EnergySlider : MonoBehaviour
{
    public UISlider slider;
    public UILabel label;
    private int maxEnergy;

    public void CreateSlider(int maxEnergy, int energy)
    {
        this.maxEnergy = maxEnergy;
        this.UpdateSlider(energy);
    }

    public void UpdateSlider(int energy)
    {
        this.slider.value = (float)energy / this.maxEnergy;
        this.label.text = energy + "/" + this.maxEnergy;
    }
}
