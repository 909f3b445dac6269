// Stand-in for Standard Assets' UnityStandardAssets.CrossPlatformInput: virtual buttons that a
// touch control, or here the host, presses for the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

        public static void SetButtonDown(string name) { pressed[name] = Time.frameCount; }

        public static bool GetButtonDown(string name) { return pressed.TryGetValue(name, out int frame) && frame == Time.frameCount; }
    }
}
