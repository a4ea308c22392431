/// <summary>
/// The hunter: the weapon in hand.
/// </summary>
public class Player
{
    private Weapon weapon;

    public Player(WeaponData weaponData)
    {
        this.weapon = new Weapon(weaponData);
    }

    public Weapon Weapon_0
    {
        get
        {
            return this.weapon;
        }
    }
}
