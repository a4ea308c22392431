using System.Collections.Generic;

/// <summary>
/// The weapon in hand, with its table row.
/// </summary>
public class Weapon
{
    private WeaponData weaponData;

    public bool Boolean_0;

    public Weapon(WeaponData weaponData)
    {
        this.weaponData = weaponData;
    }

    public WeaponData WeaponData
    {
        get
        {
            return this.weaponData;
        }
    }

    /// <summary>
    /// One shot through one animal: the weapon's damage and the parts the ray crossed.
    /// </summary>
    public class WeaponShotInfo
    {
        public float damage;
        public List<Animal.HitResult> hitResults;
    }
}
