// Entry point: builds in code the objects that each of the four scenes holds (blank named placeholders
// where a scene would hold art), hands them to the engine stand-in, and reads typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Enter(line);
        }
    }

    public static void Start()
    {
        Engine.Boot(Scene);
        Run(0);
    }

    /// <summary>
    /// "method [argument]" clicks the button wired to that method, "hit tag" drives the vehicle
    /// into the object with that tag, "wait seconds" lets that much game time pass.
    /// </summary>
    public static void Enter(string line)
    {
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        float seconds = 0;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
                break;
            case "hit":
                Hit(argument);
                break;
            default:
                Click(words[0], argument);
                break;
        }
        Run(seconds);
    }

    /// <summary>
    /// One frame, and after a scene change the new scene's first frame, which shows it as it opens.
    /// </summary>
    static void Run(float seconds)
    {
        while (Engine.Frame(seconds, Show))
        {
            seconds = 0;
        }
    }

    static void Click(string method, string argument)
    {
        foreach (var c in Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components))
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (m != null)
            {
                m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { argument } : null);
                return;
            }
        }
        Console.WriteLine("no button for " + method + " here");
    }

    static void Hit(string tag)
    {
        var vehicle = Engine.scene.FirstOrDefault(o => o.activeSelf && o.GetComponent<VehicalController>() != null);
        var other = Engine.scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        if (vehicle == null || other == null)
        {
            Console.WriteLine("nothing to hit");
            return;
        }
        vehicle.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
    }

    /// <summary>
    /// The loaded scene's number and its active objects; a moved or turned one with its position
    /// and Y angle.
    /// </summary>
    static void Show()
    {
        var names = Engine.scene.Where(o => o.activeSelf).Select(o =>
        {
            var p = o.transform.position;
            var y = o.transform.rotation.eulerAngles.y;
            return p.x == 0 && p.y == 0 && p.z == 0 && y == 0 ? o.name
                : string.Format(CultureInfo.InvariantCulture, "{0} ({1} {2} {3}) y {4:0.##}", o.name, p.x, p.y, p.z, y);
        });
        Console.WriteLine("scene " + Application.loadedLevel + ": " + string.Join(", ", names));
    }

    /// <summary>
    /// The objects of scene index, each named after the field it fills.
    /// </summary>
    static List<GameObject> Scene(int index)
    {
        var scene = new List<GameObject>();
        GameObject Add(string name, bool active)
        {
            var o = new GameObject(name);
            o.SetActive(active);
            scene.Add(o);
            return o;
        }
        GameObject[] Many(string field, int count, bool active)
        {
            return Enumerable.Range(0, count).Select(i => Add(field + "[" + i + "]", active)).ToArray();
        }

        switch (index)
        {
            case 0:
                Add("mainmenu", true).AddComponent<mainmenu>();
                break;
            case 1:
                var selection = Add("vehicalselection", true).AddComponent<vehicalselection>();
                selection.veichles = Many("veichles", 3, true);
                foreach (var model in selection.veichles)
                {
                    model.AddComponent<rotateitem>();
                }
                break;
            case 2:
                var levels = Add("levelselection", true);
                levels.AddComponent<levelselection>().Loading = Add("Loading", false);
                levels.AddComponent<unlocking>().locks = Many("locks", 10, true);
                break;
            case 3:
                var host = Add("levelopend", true);
                var level = host.AddComponent<levelopend>();
                level.levelCompletePanal = Add("levelCompletePanal", false);
                level.levelFailedPanal = Add("levelFailedPanal", false);
                level.pausePanel = Add("pausePanel", false);
                level.GameplayPanel = Add("GameplayPanel", true);
                level.Nextbtn = Add("Nextbtn", true);
                level.Level = Many("Level", 10, false);
                // The vehicle prefabs are not part of the scene.
                host.AddComponent<vehicalopend>().cars = Enumerable.Range(0, 3).Select(i =>
                {
                    var car = new GameObject("cars[" + i + "]");
                    car.AddComponent<VehicalController>();
                    return car;
                }).ToArray();
                Add("carpos1", true).transform.position = new Vector3(0, 0, 10);
                Add("mission", true).tag = "mission";
                Add("Finish", true).tag = "Finish";
                break;
        }
        return scene;
    }
}
