// Plain stand-in for the Unity engine's input, console log and gizmos: the host feeds the input of
// each frame, and the log and the gizmos are written to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Tab = 9,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>The mouse's screen point in pixels from the bottom left, as the host last set it.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>The host presses a key: GetKeyDown gives true for it until the frame ends.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void EndFrame() => keysDown.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius) => Draw("DrawSphere", center, radius);

        public static void DrawWireSphere(Vector3 center, float radius) => Draw("DrawWireSphere", center, radius);

        static void Draw(string shape, Vector3 center, float radius) =>
            Console.WriteLine(FormattableString.Invariant($"Gizmos.{shape} {center} radius {radius} {color}"));
    }
}
