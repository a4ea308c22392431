/// <summary>
/// Makes animals from their prefabs and takes them back.
/// </summary>
public class AnimalFactroy : Singleton<AnimalFactroy>
{
    public Animal CreateAnim(AnimalData animalData, Node node, int regionIndex, int fillCount)
    {
        throw new System.NotImplementedException();
    }

    public void DestroyAnimal(Animal animal, bool immediately)
    {
        throw new System.NotImplementedException();
    }
}
