// Stands in for the Unity engine's frame loop so that the game's scripts run here: Awake when a
// behaviour is added, then each frame Start once on newly active behaviours and Update on the
// active ones, in the order they were added.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.down = new HashSet<KeyCode>(keys);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.gameObject.activeInHierarchy && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }
        }

        // Drops every object before another screen is built.
        public static void Clear()
        {
            behaviours.Clear();
            EventSystem.current = new EventSystem();
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
