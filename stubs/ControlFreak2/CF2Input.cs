// Stands in for the ControlFreak2 input plug-in: CF2Input hands every query on to UnityEngine.Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) { return Input.GetKey(key); }

        public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }

        public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
    }
}
