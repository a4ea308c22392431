/// <summary>
/// One row of Data/AnimalAudios.xml: an animal's sounds, by name.
/// </summary>
public class AnimalAudioData
{
    public string AudioName;
}
