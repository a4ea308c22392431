/// <summary>
/// One row of Data/AnimalAudios.xml: the sounds an animal makes.
/// </summary>
public class AnimalAudioData
{
    public string AudioName;
    public string alertSound;
    public string dieSound;
}
