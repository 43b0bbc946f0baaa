// Stand-in for Unity's Input: keys, accelerometer and gyroscope, set by the player's commands.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Backspace, Escape, RightArrow, LeftArrow, UpArrow, DownArrow, B, T }

    public class Gyroscope
    {
        internal bool present = true;
        bool on;

        /// <summary>Stays false on a device without a gyroscope.</summary>
        public bool enabled
        {
            get => on;
            set => on = value && present;
        }

        public Vector3 gravity { get; internal set; }

        public Vector3 userAcceleration { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; internal set; }

        public static Gyroscope gyro { get; internal set; } = new Gyroscope();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }
}
