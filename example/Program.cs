// Unity's part: starts the build at its first scene and runs the frame loop, fed by one command a line on
// standard input (a number of frames, a button handler's name, shoot or gizmos).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static int frame;

    public static void Main()
    {
        Scenes.Open(0);
        string line;
        while (!PlayerLoop.Quit && (line = Console.ReadLine()) != null) Do(line.Trim());
    }

    /// <summary>Carries out one command of the input and prints the state after it.</summary>
    public static void Do(string command)
    {
        int frames;
        Action input = null;
        if (int.TryParse(command, out frames)) { }
        else if (command == "gizmos") PlayerLoop.Send("OnDrawGizmos");
        // A click or a shot is taken within a frame, after its Starts and before its Updates.
        else if ((input = command == "shoot" ? Shoot() : Click(command)) != null) frames = 1;
        else
        {
            Console.WriteLine(command == "shoot" ? "no lion to shoot" : "no such command or button here: " + command);
            return;
        }
        // A long run also shows its state once each second of frames.
        for (int i = 1; i <= frames && !PlayerLoop.Quit; i++)
        {
            PlayerLoop.Step(i == 1 ? input : null);
            frame++;
            if (i % 60 == 0 && i < frames) Show();
        }
        Show();
    }

    // A button's click: the handler of that name on the scene's script that has it.
    static Action Click(string handler)
    {
        foreach (GameObject o in PlayerLoop.objects.ToArray())
        {
            foreach (MonoBehaviour script in o.parts.OfType<MonoBehaviour>())
            {
                MethodInfo method = script.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null) return () => method.Invoke(script, null);
            }
        }
        return null;
    }

    static GameObject[] Lions() { return PlayerLoop.objects.Where(o => o.active && o.GetComponent<NavMeshAgent>() != null).ToArray(); }

    // The player's gun, another asset: a hit adds 1 to Bullet of the nearest living lion.
    static Action Shoot()
    {
        GameObject manager = GameObject.Find("GameManager");
        Vector3 player = manager ? manager.GetComponent<GameManager>().Player.transform.position : new Vector3();
        dynamic target = Lions().Select(o => (dynamic)(o.GetComponent<LionAI>() ?? (Component)o.GetComponent<LionAI1>()))
            .Where(ai => ai.Bullet == 0).OrderBy(ai => Vector3.Distance(ai.transform.position, player)).FirstOrDefault();
        if (target == null) return null;
        return () => target.Bullet++;
    }

    static void Show()
    {
        Console.WriteLine("[frame " + frame + "] " + PlayerLoop.SceneName + " timeScale " + Time.timeScale);
        Console.WriteLine("  on: " + string.Join(", ", Scenes.Switched.Where(o => o.activeSelf).Select(o => o.name)));
        Console.WriteLine("  texts: " + string.Join(" | ", PlayerLoop.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + " \"" + t.text + "\"")));
        foreach (GameObject lion in Lions()) Console.WriteLine("  " + lion.name + " at " + lion.transform.position + " " + lion.GetComponent<Animation>().playing);
        GameObject cam = GameObject.Find("Main Camera");
        if (cam) Console.WriteLine("  Main Camera at " + cam.transform.position);
    }
}
