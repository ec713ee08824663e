// Stand-in for UnityEngine's Debug, Screen, Camera, Sprite, ParticleSystem and Resources.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Camera : MonoBehaviour
    {
        /// <summary>
        /// First active Camera of any kind; Unity's Camera.main is the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public float orthographicSize { get; set; } = 5f;

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 cam = transform.position;
            float w = Screen.width;
            float h = Screen.height;
            return new Vector3(
                (world.x - cam.x) / (orthographicSize * w / h) * w / 2 + w / 2,
                (world.y - cam.y) / orthographicSize * h / 2 + h / 2,
                world.z - cam.z);
        }
    }

    public class Sprite : Object
    {
    }

    public class ParticleSystem : MonoBehaviour
    {
    }

    public static class Resources
    {
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            return Files(folder).Select(f => Make<T>(Path.GetFileNameWithoutExtension(f))).ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            string name = Path.GetFileName(path);
            bool found = Files(Path.GetDirectoryName(path)).Any(f => Path.GetFileNameWithoutExtension(f) == name);
            return found ? Make<T>(name) : null;
        }

        private static string[] Files(string folder)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        private static T Make<T>(string name) where T : Object
        {
            // A new empty T carrying only the file's name; Unity returns the asset loaded from the
            // file.
            T o = (T)Activator.CreateInstance(typeof(T));
            o.name = name;
            if (o is GameObject g)
            {
                g.inScene = false;
            }
            return o;
        }
    }
}
