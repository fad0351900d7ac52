// Stand-in for the ControlFreak2 touch-input package: reads the engine's Input state, which the
// host sets from typed commands.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
        public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
    }
}
