// Stands in for the game engine, not the engine itself: camera, ground, navigation, resources, scenes and the
// application, each in its plainest form.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Looks straight down at the ground, showing orthographicSize world units above and below its centre.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public Ray ScreenPointToRay(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, 0, (position.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(transform.position + offset, new Vector3(0, -1, 0));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // The ground plane y = 0 is the only thing that a ray hits.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float distance = -ray.origin.y / ray.direction.y;
            if (ray.direction.y == 0 || distance < 0)
                return false;
            hitInfo.point = ray.origin + ray.direction * distance;
            return true;
        }
    }

    public static class Resources
    {
        // Finds path with any extension under the Resources folder beside the running program: a .png is a
        // texture, a .prefab a template object outside the scene.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
            switch (Path.GetExtension(file))
            {
                case ".png":
                    return new Texture2D { name = name };
                case ".prefab":
                    return new GameObject(name, false);
                default:
                    return null;
            }
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.Quitting = true;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float stoppingDistance;
        public float speed;

        // Moves straight toward destination, stopping at stoppingDistance from it; with 0 it lands exactly on it.
        internal void Step()
        {
            Vector3 way = destination - transform.position;
            float distance = way.magnitude;
            float move = Math.Min(speed * Time.deltaTime, distance - stoppingDistance);
            if (move <= 0)
                return;
            transform.position = move >= distance ? destination : transform.position + way * (move / distance);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is replaced at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
