// Part of the engine stand-in (stubs/): stands in for the engine's analytics service, the handheld
// vibration and gizmo drawing. Each call prints one line and is kept in StandIn.Records.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Counts vibrations, stores gizmo lines and copies analytics events (null data becoming empty)
    /// instead of vibrating, drawing or sending anything; CustomEvent returns nothing, where the
    /// engine returns a result.
    /// </summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Records.Vibrations++;
            Records.Print("[Handheld] Vibrate");
        }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Records.GizmoLines.Add(new KeyValuePair<Vector3, Vector3>(from, to));
            Records.Print("[Gizmos] DrawLine " + from + " -> " + to);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Dictionary<string, object> data = eventData == null
                ? new Dictionary<string, object>()
                : new Dictionary<string, object>(eventData);
            Records.Events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, data));
            StringBuilder line = new StringBuilder("[Analytics] ").Append(customEventName).Append(" {");
            bool first = true;
            foreach (KeyValuePair<string, object> pair in data)
            {
                if (!first)
                    line.Append(", ");
                first = false;
                line.Append(pair.Key).Append('=').Append(System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            Records.Print(line.Append('}').ToString());
        }
    }
}
