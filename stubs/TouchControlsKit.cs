// Stand-in for the touch-controls kit's input class: the on-screen pad's axes, which the host sets.
using System.Collections.Generic;

namespace TouchControlsKit
{
    public static class TCKInput
    {
        static readonly Dictionary<(string, string), float> axes = new Dictionary<(string, string), float>();

        public static float GetAxis(string controllerName, string axisName) => axes.TryGetValue((controllerName, axisName), out float value) ? value : 0;

        public static void SetAxis(string controllerName, string axisName, float value) => axes[(controllerName, axisName)] = value;
    }
}
