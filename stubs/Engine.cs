// Host side of the engine stand-in, for the example and the tests: what the Unity player does around the
// scripts. Frame runs one frame, Click presses a GUI button by its text in the next OnGUI, Drawn holds what
// OnGUI drew in the last frame, LoadLevel changes the scene and Reset empties it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
        static float time;
        internal static string click;

        public static List<string> Drawn { get; } = new List<string>();
        public const float FrameTime = 0.02f;

        // Pending Start, Update, coroutines, OnGUI, then the timed Destroy calls that are due.
        public static void Frame(float deltaTime = FrameTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || (routine.wait -= deltaTime) <= 0f && !Step(routine)) routines.Remove(routine);
            }
            Drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Send("OnGUI");
            click = null;
            foreach (var due in doomed.Where(d => d.due <= time).ToArray())
            {
                doomed.Remove(due);
                Kill(due.target);
            }
        }

        public static void Click(string text) => click = text;

        public static void LoadLevel(int level)
        {
            foreach (GameObject root in Objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Kill(root);
            foreach (GameObject kept in Objects.ToArray()) kept.SendMessage("OnLevelWasLoaded", level);
        }

        public static void Reset()
        {
            foreach (GameObject g in Objects.ToArray()) Kill(g);
            routines.Clear();
            doomed.Clear();
        }

        static MonoBehaviour[] Behaviours() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        // A coroutine runs at once up to its first yield, then after Update: next frame, or once its WaitForSeconds is over.
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine)) routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext()) return false;
            routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0f;
            return true;
        }

        internal static void Doom(Object target, float delay) => doomed.Add((target, time + delay));

        static void Kill(Object target)
        {
            if (target == null) return;
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform) Kill(child.gameObject);
                g.transform.Attach(null);
                foreach (Component component in g.components.ToArray()) Kill(component);
                Objects.Remove(g);
            }
            else
            {
                var component = (Component)target;
                component.gameObject.components.Remove(component);
                component.Send("OnDestroy");
            }
            target.destroyed = true;
        }
    }
}
