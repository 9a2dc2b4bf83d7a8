using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player would at the example's console: loads a scene through the example's
/// builders, runs its first frame, then types commands.
/// </summary>
static class Play
{
    public static void Scene(int buildIndex, params string[] commands)
    {
        Scenes.Register();
        SceneManager.LoadScene(buildIndex);
        Engine.Frame();
        Time.timeScale = 1;
        Type("walk 0 0", "frames 1");
        Type(commands);
    }

    public static void Type(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    public static Inventory Inventory => GameObject.Find("Player").GetComponent<Inventory>();

    public static int[] Amounts => Inventory.inv.Select(item => item.Amount).ToArray();

    public static MoveTo Enemy => GameObject.Find("Enemy").GetComponent<MoveTo>();
}
