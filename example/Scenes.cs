/*
 * Registers one builder for each build index and makes each scene's objects in code. The menu gets
 * three named styles. The game gets a camera, the Player with its Ping child, an enemy with three
 * waypoints, and one gap.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Builds the game's two scenes, as the engine loads them from its build list: 0 the menu, 1 the game.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, BuildMenu);
        Engine.RegisterScene(1, BuildGame);
    }

    public static void BuildMenu()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.bg = new GUIStyle { name = "bg" };
        menu.but1 = new GUIStyle { name = "but1" };
        menu.but2 = new GUIStyle { name = "but2" };
        Console.WriteLine("scene 0 loaded: the menu");
    }

    public static void BuildGame()
    {
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 10, 0);
        camera.AddComponent<Camera>();
        // The camera sits 10 units above the origin, and MouseClick on it turns clicks into rays
        // cast down onto the ground.
        camera.AddComponent<MouseClick>();

        GameObject player = new GameObject("Player");
        player.AddComponent<Inventory>();
        GameObject ping = new GameObject("Ping");
        // SetParent keeps Ping at the origin in world space, and afterwards it follows every move
        // of the Player, so MakePing measures the Player's speed.
        ping.transform.SetParent(player.transform);
        ping.AddComponent<MakePing>();

        // Out of the player's hearing at the start: the loudest is heard within 8 units.
        GameObject enemy = Point("Enemy", 12, 0).gameObject;
        enemy.AddComponent<NavMeshAgent>().speed = 3.5f;
        MoveTo moveTo = enemy.AddComponent<MoveTo>();
        moveTo.speed = 2;
        moveTo.waypoints = new[] { Point("Waypoint 1", 12, 0), Point("Waypoint 2", 12, 4), Point("Waypoint 3", 15, 4) };
        // Resources.Load gives null when no Prefab/Marker file lies under the Resources folder.
        moveTo.markerPrefab = Resources.Load("Prefab/Marker") as GameObject;

        Point("Gap", 0, -4).gameObject.AddComponent<Bridge>();
        Console.WriteLine("scene 1 loaded: the game");
    }

    static Transform Point(string name, float x, float z)
    {
        GameObject point = new GameObject(name);
        point.transform.position = new Vector3(x, 0, z);
        return point.transform;
    }
}
