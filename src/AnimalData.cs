/// <summary>
/// One row of Data/Animals.xml. Speeds are in units a second, turn accelerations in degrees a
/// second squared.
/// </summary>
public class AnimalData : BaseAData
{
    public string AnimalName;
    public string AnimalAudioName;
    public AnimalType animalType;
    public int KillValue;
    public float health;
    public float organHealth;
    public float scale = 1f;
    public int attackChance = -1;
    public float maxSpeedRun;
    public float minSpeedRun;
    public float accSpeedRun;
    public float deccSpeedRun;
    public float turnAccRun;
    public float maxSpeedWalk;
    public float minSpeedWalk;
    public float accSpeedWalk;
    public float deccSpeedWalk;
    public float turnAccWalk;

    /// <summary>
    /// A level whose goal is an organ gives the animal its organ health; any other level its plain
    /// health.
    /// </summary>
    public float GetAnimalHealth(string organName)
    {
        if (string.IsNullOrEmpty(organName))
        {
            return this.health;
        }
        return this.organHealth;
    }
}
