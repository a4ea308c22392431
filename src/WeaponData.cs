/// <summary>
/// One row of Data/Weapons.xml.
/// </summary>
public class WeaponData
{
    public string WeaponName;
    public float damage;
    public float shock;
    public float frequency;
}
