// Stands in for the game engine, not the engine itself: the scene and the frame, which the engine's host
// (here the example) drives, with the input of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static int? sceneToLoad;
        static Dictionary<int, Action> builders = new Dictionary<int, Action>();

        // Set by Application.Quit.
        public static bool Quitting { get; internal set; }

        public static IReadOnlyList<GameObject> Objects => scene;

        // The builder makes the objects of the scene with that build index.
        public static void RegisterScene(int buildIndex, Action build) => builders[buildIndex] = build;

        public static void PressKey(KeyCode key) => Input.key = key;

        // A left click at x, y in pixels from the top left, as the GUI counts them.
        public static void Click(float x, float y)
        {
            Input.click = true;
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        }

        public static void Frame()
        {
            List<Behaviour> behaviours = scene.SelectMany(o => o.components).OfType<Behaviour>().ToList();
            foreach (Behaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (Behaviour behaviour in behaviours.Where(b => b.enabled))
                Call(behaviour, "Update");
            foreach (NavMeshAgent agent in behaviours.OfType<NavMeshAgent>().Where(a => a.enabled))
                agent.Step();
            GUI.lines.Clear();
            GUI.clickUsed = false;
            foreach (Behaviour behaviour in behaviours.Where(b => b.enabled))
                Call(behaviour, "OnGUI");

            foreach (Object obj in toDestroy)
            {
                obj.destroyed = true;
                scene.Remove(obj as GameObject);
            }
            toDestroy.Clear();
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                scene.ForEach(o => o.destroyed = true);
                scene.Clear();
                builders[index]();
            }
            Input.key = null;
            Input.click = false;
        }

        static void Call(Behaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
