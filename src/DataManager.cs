/*
 * Each table is parsed from its text asset under Resources/Data the first time a property or
 * lookup asks for it, then kept in a static list for the rest of the run. Load overrides the XML
 * root with the table's name, so the Levels asset must have a root element named Levels holding
 * one element per row, named after the row type, such as LevelData.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game's tables, read once from Resources/Data with XmlSerializer.
/// </summary>
public static class DataManager
{
    private static List<AnimalData> animals;
    private static List<AnimalAudioData> animalAudios;
    private static List<BodyData> bodies;
    private static List<LevelData> levels;
    private static List<WeaponData> weapons;
    private static List<AchievementData> achievements;

    public static List<LevelData> Levels
    {
        get
        {
            if (levels == null)
            {
                levels = Load<LevelData>("Levels");
            }
            return levels;
        }
    }

    public static List<WeaponData> Weapons
    {
        get
        {
            if (weapons == null)
            {
                weapons = Load<WeaponData>("Weapons");
            }
            return weapons;
        }
    }

    public static List<AchievementData> Achievements
    {
        get
        {
            if (achievements == null)
            {
                achievements = Load<AchievementData>("Achievements");
            }
            return achievements;
        }
    }

    /// <summary>
    /// Each call searches the whole list in order; nothing is indexed by name.
    /// </summary>
    public static AnimalData GetAnimData(string animalName)
    {
        if (animals == null)
        {
            animals = Load<AnimalData>("Animals");
        }
        // Find returns the first row whose name matches, so a duplicate name later in the table is
        // never returned, and an unknown name gives null.
        return animals.Find(delegate(AnimalData data) { return data.AnimalName == animalName; });
    }

    public static AnimalAudioData GetAnimalAudioData(string audioName)
    {
        if (animalAudios == null)
        {
            animalAudios = Load<AnimalAudioData>("AnimalAudios");
        }
        return animalAudios.Find(delegate(AnimalAudioData data) { return data.AudioName == audioName; });
    }

    /// <summary>
    /// Null for a name the table does not hold.
    /// </summary>
    public static BodyData GetBodyData(string bodyName)
    {
        if (bodies == null)
        {
            bodies = Load<BodyData>("Bodies");
        }
        return bodies.Find(delegate(BodyData data) { return data.BodyName == bodyName; });
    }

    private static List<T> Load<T>(string table)
    {
        // A missing Data asset leaves asset null, so reading its text below throws instead of
        // giving an empty table.
        TextAsset asset = Resources.Load("Data/" + table) as TextAsset;
        // Without this root override XmlSerializer would expect the default root element for a
        // List<T> rather than the table's name.
        XmlSerializer serializer = new XmlSerializer(typeof(List<T>), new XmlRootAttribute(table));
        using (StringReader reader = new StringReader(asset.text))
        {
            return (List<T>)serializer.Deserialize(reader);
        }
    }
}
