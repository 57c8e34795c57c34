// Stands in for Unity's engine: the player's frame loop and its services (Random, Time, Input, Debug).
// Scene is the host side, which the Unity editor and player would be: the start and the tests call it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Scene
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<string> keysDown = new HashSet<string>();

        /// <summary>
        /// Begins a fresh empty scene.
        /// </summary>
        public static void Begin()
        {
            objects = new List<GameObject>();
        }

        /// <summary>
        /// An object kept out of the scene: never found, never played, only instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// Plays one frame with these keys pressed in it: Awake and then Start for every behaviour
        /// not yet awake or started, again until none is left, then Update for every started one in
        /// scene order.
        /// </summary>
        public static void PlayFrame(params string[] keys)
        {
            keysDown = new HashSet<string>(keys);
            while (Behaviours().Exists(behaviour => !behaviour.started))
            {
                foreach (MonoBehaviour behaviour in Behaviours().FindAll(behaviour => !behaviour.awake))
                {
                    behaviour.awake = true;
                    behaviour.Call("Awake");
                }
                foreach (MonoBehaviour behaviour in Behaviours().FindAll(behaviour => !behaviour.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Call("Update");
            }
            keysDown.Clear();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        /// <summary>
        /// The upper bound is included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (generator.Next(0x1000001) / (float)0x1000000);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The loop's fixed frame time.
        /// </summary>
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    public static class Input
    {
        /// <summary>
        /// True only in the frame in which the key was pressed.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            return Scene.keysDown.Contains(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
