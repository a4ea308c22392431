using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hunter: the weapon in hand, and the shot.
/// </summary>
public class Player
{
    private Weapon weapon;

    public Player(WeaponData weaponData)
    {
        this.weapon = new Weapon(weaponData);
    }

    public Weapon Weapon
    {
        get
        {
            return this.weapon;
        }
    }

    /// <summary>
    /// The ray passes through the living animals' bound colliders, nearest first, until something
    /// solid stops it. Each animal whose mesh it crosses takes the weapon's damage, all are told
    /// of their hits together, and the other animals hear the shot (alarm 2).
    /// </summary>
    public void Shot(Ray ray)
    {
        Animal.SettingBoundEnable(true);
        RaycastHit[] hits = Physics.RaycastAll(ray, 1000f, -1);
        Animal.SettingBoundEnable(false);
        List<Animal> animals = new List<Animal>();
        List<Weapon.WeaponShotInfo> shots = new List<Weapon.WeaponShotInfo>();
        foreach (RaycastHit hit in hits)
        {
            Animal animal = hit.collider.GetComponent<Animal>();
            if (animal == null)
            {
                if (hit.collider.isTrigger)
                {
                    continue;
                }
                break;
            }
            List<Animal.HitResult> results = new List<Animal.HitResult>();
            if (animal.IsAlive && animal.DoMoreDetect(ray, ref results))
            {
                Weapon.WeaponShotInfo shot = new Weapon.WeaponShotInfo();
                shot.damage = this.weapon.WeaponData.damage;
                shot.hitResults = results;
                animals.Add(animal);
                shots.Add(shot);
            }
        }
        if (animals.Count == 0)
        {
            return;
        }
        bool[] lastShots = new bool[animals.Count];
        for (int i = 0; i < animals.Count; i++)
        {
            animals[i].NotifyHit(shots[i], animals, ref lastShots[i]);
        }
        for (int i = 0; i < animals.Count; i++)
        {
            animals[i].ProcessingHit(lastShots[i]);
        }
        foreach (Animal other in ListedUnity<Animal>.Instances)
        {
            if (other.gameObject.active && !animals.Contains(other))
            {
                other.Notify(2);
            }
        }
    }
}
