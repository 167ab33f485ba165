// Stand-in for Unity Standard Assets' cross-platform input: reads the buttons and axes of UnityEngine.Input.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return Input.GetAxis(name); }
        public static bool GetButton(string name) { return Input.GetButton(name); }
        public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
    }
}
