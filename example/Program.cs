using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the editor's part: builds the two scenes with the objects and prefabs that the scripts use.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["SelectScene"] = BuildSelect;
        Engine.scenes["SampleScene"] = BuildSample;
    }

    static GameObject Make(string name, Vector3 position, params Type[] components)
    {
        var obj = new GameObject(name);
        obj.transform.position = position;
        foreach (Type type in components)
        {
            obj.AddComponent(type);
        }
        return obj;
    }

    // A prefab is kept out of the scene: Find does not see it and it gets no frames.
    static GameObject Prefab(string name, Type script)
    {
        GameObject prefab = Make(name, Vector3.zero, typeof(Rigidbody), script);
        Engine.scene.Remove(prefab);
        return prefab;
    }

    static void BuildSelect()
    {
        // The dais: the one at the front is the one chosen.
        Make("Player", new Vector3(0, 0, -3), typeof(Rigidbody));
        Make("oimoai", new Vector3(3, 0, 2), typeof(Rigidbody));
        Make("Capsule", new Vector3(-3, 0, 2), typeof(Rigidbody));
        Make("Temp", new Vector3(0, 0, 10));
        Make("Name", new Vector3(0, 5, 10), typeof(Text));
        Make("GameManager", new Vector3(0, 0, 20), typeof(CircleMove), typeof(SelectManager));
        Make("StartButton", new Vector3(0, -5, 10), typeof(ToScene));
    }

    static void BuildSample()
    {
        var generator = Make("OimoGenerator", new Vector3(0, 0, 30), typeof(OimoGenerator)).GetComponent<OimoGenerator>();
        generator.block = Prefab("block", typeof(Player));
        generator.oimoai = Prefab("oimoai", typeof(Player));
        generator.capsule = Prefab("capsule", typeof(Player));
        generator.oimoCupsule = Prefab("oimoCupsule", typeof(FieldItem));
        generator.enemyBox = Prefab("enemyBox", typeof(Enemy));
        Make("Main Camera", new Vector3(0, 3, -6), typeof(Camera), typeof(Move_Camera));
        Make("Manager", new Vector3(0, 0, 31), typeof(GameManager));
        Make("pointText", new Vector3(0, 0, 32), typeof(Text));
        Make("hitText", new Vector3(0, 0, 33), typeof(Text));
        Make("Enemy", new Vector3(-8, 0, 0), typeof(Rigidbody), typeof(Enemy));
        Make("oimoCupsule", new Vector3(0, 0, 4), typeof(Rigidbody), typeof(FieldItem));
        Make("Teleporter", new Vector3(4, 0, 0), typeof(Teleporter));
        Make("Floor", new Vector3(0, -2, 0), typeof(Yuka_Contoroller));
    }
}

/// <summary>
/// Does the player's part: one frame a line of standard input, the line's words naming what is held,
/// and after it one line of what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("SelectScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Contains("Click"))
            {
                GameObject.Find("StartButton")?.GetComponent<ToScene>().OnClick();
            }
            Engine.Frame(words.Where(w => Enum.GetNames<KeyCode>().Contains(w)).Select(Enum.Parse<KeyCode>),
                Mouse(words, "MouseX="));
            Console.WriteLine(string.Join(" | ", Engine.scene.OrderBy(o => o.GetComponent<Text>() == null)
                .Select(o => o.GetComponent<Text>()?.text
                ?? o.name + " " + o.transform.position + " " + o.transform.forward)));
        }
    }

    static float Mouse(string[] words, string prefix) =>
        words.Where(w => w.StartsWith(prefix)).Select(w => float.TryParse(w.Substring(prefix.Length), out float f) ? f : 0).Sum();
}
