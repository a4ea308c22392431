using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Starts the first level and plays it from typed input: "wait S" runs S seconds of frames,
/// "show" prints the active interface, "Object Method [argument]" sends a click or touch to an
/// object and runs one frame. End of input ends the program.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        SceneLoader.Boot();
        SingletonDontDestoryUnity<GameManger>.Instance.StartLevel(DataManager.Levels[0]);
        Frames.Step(0.1f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait" && words.Length > 1)
        {
            Frames.Step(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "show")
        {
            Console.Write(Show());
            return;
        }
        GameObject target = GameObject.Find(words[0]);
        if (target == null || words.Length < 2)
        {
            Console.WriteLine("no object " + words[0]);
            return;
        }
        if (words.Length > 2)
        {
            target.SendMessage(words[1], words[2]);
        }
        else
        {
            target.SendMessage(words[1]);
        }
        Frames.Step(0f);
    }

    /// <summary>
    /// Each active label's text, sprite's name and slider's value, by the object's path; then each
    /// live animal's state and the screen point of its chest, where a fire aims.
    /// </summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        text.Append("scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.0") + " s\n");
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            text.Append(PathOf(label.transform) + ": " + label.text + "\n");
        }
        foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>())
        {
            text.Append(PathOf(sprite.transform) + ": sprite " + sprite.spriteName + "\n");
        }
        foreach (UISlider slider in UnityEngine.Object.FindObjectsOfType<UISlider>())
        {
            text.Append(PathOf(slider.transform) + ": " + slider.value.ToString("0.00") + "\n");
        }
        foreach (Animal animal in ListedUnity<Animal>.Instances)
        {
            if (animal.gameObject.activeInHierarchy && SingletonUnity<PlayerCamera>.HasInstance)
            {
                Vector3 point = SingletonUnity<PlayerCamera>.Instance.camera.WorldToScreenPoint(animal.ChestPosition);
                text.Append(animal.name + ": " + (Animal.AnimalState)animal.StateMachine.mCurrentId + " at " + point.x.ToString("0") + "," + point.y.ToString("0") + "\n");
            }
        }
        return text.ToString();
    }

    private static string PathOf(Transform transform)
    {
        if (transform.parent == null)
        {
            return transform.name;
        }
        return PathOf(transform.parent) + "/" + transform.name;
    }
}
