using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes animals from their prefabs (Resources/Animals/AnimalName) and takes them back into a pool
/// by name.
/// </summary>
public class AnimalFactroy : Singleton<AnimalFactroy>
{
    private Dictionary<string, List<Animal>> pool = new Dictionary<string, List<Animal>>();

    /// <summary>
    /// Null while fillCount animals of the region are alive; else an animal placed on the node,
    /// taken from the pool (skipping those a scene change destroyed) or made new.
    /// </summary>
    public Animal CreateAnim(AnimalData animalData, Node node, int regionIndex, int fillCount)
    {
        int alive = 0;
        foreach (Animal other in ListedUnity<Animal>.Instances)
        {
            if (other.gameObject.active && other.IsAlive && other.CurrentNode != null && other.CurrentNode.regionIndex == regionIndex)
            {
                alive++;
            }
        }
        if (alive >= fillCount)
        {
            return null;
        }
        List<Animal> pooled;
        if (!this.pool.TryGetValue(animalData.AnimalName, out pooled))
        {
            pooled = new List<Animal>();
            this.pool[animalData.AnimalName] = pooled;
        }
        pooled.RemoveAll(delegate(Animal animal) { return animal == null; });
        Animal created;
        if (pooled.Count > 0)
        {
            created = pooled[0];
            pooled.RemoveAt(0);
            created.Recycle();
            created.SetAnimalData(animalData);
            created.StateMachine.SetState(0);
        }
        else
        {
            GameObject gameObject = Object.Instantiate(Resources.Load("Animals/" + animalData.AnimalName)) as GameObject;
            created = gameObject.GetComponent<Animal>();
            created.SetAnimalData(animalData);
            created.IsAlive = true;
        }
        created.SetPlace(node);
        created.InitAttackPlayer();
        return created;
    }

    /// <summary>
    /// Hides the animal off its node and keeps it for the next CreateAnim of its kind; with
    /// immediately, destroys it instead.
    /// </summary>
    public void DestroyAnimal(Animal animal, bool immediately)
    {
        animal.SetNode(null);
        if (immediately)
        {
            Object.Destroy(animal.gameObject);
            return;
        }
        animal.gameObject.active = false;
        this.pool[animal.AnimalData.AnimalName].Add(animal);
    }
}
