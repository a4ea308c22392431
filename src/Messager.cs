using System;
using System.Collections.Generic;

/// <summary>
/// The game's messages: an animal hit, an animal killed, the level time over. LevelManager listens.
/// </summary>
public static class Messager
{
    public static event Action<Animal, List<Animal.HitResult>, bool> AnimalHit;
    public static event Action<Animal> AnimalKilled;
    public static event Action<object> LevelTimeEnd;

    public static void onAnimalHit(Animal animal, List<Animal.HitResult> hitResults, bool isLastShot)
    {
        if (AnimalHit != null)
        {
            AnimalHit(animal, hitResults, isLastShot);
        }
    }

    public static void onAnimalKilled(Animal animal)
    {
        if (AnimalKilled != null)
        {
            AnimalKilled(animal);
        }
    }

    public static void OnLevelTimeEnd(object sender)
    {
        if (LevelTimeEnd != null)
        {
            LevelTimeEnd(sender);
        }
    }
}
