// A plain stand-in for the Unity engine: input as the host sets it. An axis keeps its value until
// set again; a key or button pressed is down in the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    // The keys the scripts name.
    public enum KeyCode { U, W }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly HashSet<string> buttons = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);
        public static bool anyKey => keys.Count + buttons.Count > 0;

        // The host's side.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressKey(string key) => keys.Add(key);
        public static void PressButton(string buttonName) => buttons.Add(buttonName);

        internal static void Release()
        {
            keys.Clear();
            buttons.Clear();
        }

        internal static void Reset()
        {
            Release();
            axes.Clear();
        }
    }
}
