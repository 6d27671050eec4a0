// Engine stand-in, host side (not the engine's API): what the service and device stand-ins did, kept
// for a test or the example host to read. Each call also prints one line as it happens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    public static class Records
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>>();
        public static readonly List<string> Urls = new List<string>();
        public static readonly List<KeyValuePair<Vector3, Vector3>> GizmoLines = new List<KeyValuePair<Vector3, Vector3>>();
        public static int Vibrations;
        public static int Quits;

        /// <summary>Lines printed by the stand-in (logs and services); the example host echoes them.</summary>
        public static Action<string> Print = Console.WriteLine;

        public static void Clear()
        {
            Events.Clear();
            Urls.Clear();
            GizmoLines.Clear();
            Vibrations = 0;
            Quits = 0;
        }
    }
}
