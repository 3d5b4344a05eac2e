// Stand-in for the Unity player: registers the scenes, loads MainMenu and plays one typed command
// a line, running one frame after each (see README.md for the commands).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
        Engine.Step();
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null && line.Trim() != "quit")
            Do(line);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "click":
                    Click(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                    break;
                case "wait":
                    // Frames are a fixed 0.02 s here, not the real frame time the Unity player
                    // follows, so wait 1 runs 49 frames in this loop and a 50th after the switch,
                    // whatever Time.timeScale is.
                    for (int frame = 1; frame < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f); frame++)
                        Engine.Step();
                    break;
                case "enter":
                case "exit":
                    Engine.Send(Find(words[1]), words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(words[2]).GetComponent<Collider>());
                    break;
                case "collide":
                    Engine.Send(Find(words[1]), "OnCollisionEnter", new Collision { gameObject = Find(words[2]) });
                    break;
                case "show":
                    Console.Write(Engine.Show(words.Length > 1 ? Find(string.Join(" ", words.Skip(1))) : null));
                    break;
                case "prefs":
                    Console.Write(Engine.Prefs());
                    break;
                default:
                    Console.WriteLine("Unknown command: " + words[0]);
                    return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine(e.Message);
            return;
        }
        Engine.Step();
    }

    static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("No object named " + name);

    // As a UI button's OnClick would: the public method of the first such component in the scene.
    static void Click(string target, object[] arguments)
    {
        string[] parts = target.Split('.');
        Component component = UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(c => c.GetType().Name == parts[0])
            ?? throw new ArgumentException("No active " + parts[0]);
        MethodInfo method = component.GetType().GetMethod(parts[^1])
            ?? throw new ArgumentException(parts[0] + " has no public " + parts[^1]);
        Engine.Call(component, method, arguments);
        Engine.Flush();
    }
}
