// Stand-in for the Unity engine's player loop (not Unity): the scene's root objects and frames of a
// fixed length that call Start once, then Update, on active behaviours and step the coroutines;
// with Time, Input, Debug and Application, which print what happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameLength = 0.125f;
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static KeyCode? keyDown;
        public static bool quit;
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static long frames;

        internal class Routine
        {
            public IEnumerator steps;
            public double wakeAt;
            public long frame;
        }

        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.steps.MoveNext())
                return;
            routine.wakeAt = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routine.frame = frames;
            routines.Add(routine);
        }

        public static void Frame()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in scene)
                Collect(root.transform, behaviours);
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");
            foreach (Routine routine in routines.ToArray())
                if (!(routine.steps.Current is WaitForEndOfFrame) && routine.frame < frames && time >= routine.wakeAt)
                    Step(routine);
            foreach (Routine routine in routines.ToArray())
                if (routine.steps.Current is WaitForEndOfFrame)
                    Step(routine);
            keyDown = null;
            frames++;
            time += Time.deltaTime;
        }

        // Frames for this many seconds; game time passes only as fast as Time.timeScale lets it.
        public static void Wait(float seconds)
        {
            for (int i = 0; i < seconds / frameLength; i++)
                Frame();
        }

        public static void Reset()
        {
            scene.Clear();
            routines.Clear();
            keyDown = null;
            quit = false;
            time = 0;
            frames = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
        }

        static void Collect(Transform transform, List<MonoBehaviour> behaviours)
        {
            if (!transform.gameObject.activeSelf)
                return;
            behaviours.AddRange(transform.gameObject.components.OfType<MonoBehaviour>());
            for (int i = 0; i < transform.childCount; i++)
                Collect(transform.GetChild(i), behaviours);
        }

        static void Call(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Unity measures each frame's real length; here every frame lasts exactly frameLength
        /// times timeScale, which is 0.125 s at scale 1 and 0 while paused.
        /// </summary>
        public static float deltaTime { get { return Engine.frameLength * timeScale; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Unity's Application.Quit ends the player; this stub only prints and sets
            // Engine.quit, which Program's loop checks to stop.
            Console.WriteLine("application quits");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            // Unity hands the URL to the system to open; this stub only prints it.
            Console.WriteLine("opens " + url);
        }
    }
}
