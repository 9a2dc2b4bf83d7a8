/*
 * Drives the game from standard input. Main queues the menu, runs one frame so that the menu gets
 * built, then passes each typed line to Run until the game quits or input ends. Run picks a
 * command by its first word. frames moves the Player by the shared walk velocity before every
 * frame, give writes an inventory amount directly, and show prints the objects, the inventory and
 * the last frame's GUI lines.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's host on a console: loads the menu, then runs frames and feeds input as typed, one
/// command a line. It also plays what is not in the game's code: the player's controller (walk) and
/// the pickups (give).
/// </summary>
public static class Program
{
    // The Player's speed in units a second of game time.
    static Vector3 walk;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only queues index 0, and the scene is built at the end of this first frame, so
        // the menu exists before any command is read.
        Engine.Frame();
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
            Run(line);
        if (Engine.Quitting)
            Console.WriteLine("the game quits");
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "frames":
                    // Each step scales by Time.deltaTime: at walk 3 0 a frame adds 0.05 in x, so
                    // 20 frames add 1 unit, and while time scale is 0 the Player stays put.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        GameObject player = GameObject.Find("Player");
                        if (player != null)
                            player.transform.position += walk * Time.deltaTime;
                        Engine.Frame();
                    }
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    break;
                case "click":
                    Engine.Click(Number(words[1]), Number(words[2]));
                    break;
                case "walk":
                    // Only x and z are set, so the Player keeps its height.
                    walk = new Vector3(Number(words[1]), 0, Number(words[2]));
                    break;
                case "give":
                    Inventory inventory = GameObject.Find("Player")?.GetComponent<Inventory>();
                    if (inventory == null)
                        Console.WriteLine("no player in this scene");
                    else
                        inventory.inv[int.Parse(words[1])].Amount = int.Parse(words[2]);
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line + " (frames N, key C, click X Y, walk VX VZ, give SLOT N, show)");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            // A missing word, or a number or key name that does not parse, ends up here, and the
            // line is reported instead of ending the program.
            Console.WriteLine("can't read: " + line);
        }
    }

    /// <summary>
    /// Invariant culture reads a dot as the decimal point on any machine locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        foreach (GameObject obj in Engine.Objects)
        {
            MoveTo enemy = obj.GetComponent<MoveTo>();
            Console.WriteLine(obj.name + " [" + obj.tag + "] at " + obj.transform.position + (enemy == null ? "" : " " + enemy.StateName));
        }
        Inventory inventory = GameObject.Find("Player")?.GetComponent<Inventory>();
        if (inventory != null)
        {
            Console.WriteLine("inventory: " + string.Join(", ", inventory.inv.Select(item => item.Name + " " + item.Amount)));
            Console.WriteLine("target bridge: " + (inventory.targetBridge == null ? "none" : inventory.targetBridge.name));
        }
        GUI.lines.ForEach(Console.WriteLine);
    }
}
