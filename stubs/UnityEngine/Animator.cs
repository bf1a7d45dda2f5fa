/*
 * Stand-in for the game engine's Animator: named bools, plus the host's part of the animation
 * clips, events that call a method on the object some seconds after a bool turns to a value.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<(string name, bool value, string method, float delay)> events = new List<(string, bool, string, float)>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            bools[name] = value;
            if (!enabled) return;
            foreach (var e in events)
            {
                if (e.name == name && e.value == value) Host.Schedule(Time.time + e.delay, this, e.method);
            }
        }

        /// <summary>The host's part: what a clip would call when the bool turns to the value.</summary>
        public void AddEvent(string name, bool value, string method, float delay) => events.Add((name, value, method, delay));

        internal override Component CloneTo(GameObject owner)
        {
            Animator copy = (Animator)base.CloneTo(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }
}
