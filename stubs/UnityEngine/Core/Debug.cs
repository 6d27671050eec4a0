// Engine stand-in: Debug (Log and LogError print a line; DrawRay draws nothing) and Application (quit and
// URLs print a line and are recorded for the host; LoadLevel swaps the scene as SceneManager does).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { StandIn.Records.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { StandIn.Records.Print("Error: " + message); }
        public static void LogException(Exception exception) { StandIn.Records.Print("Exception: " + exception); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Application
    {
        public static void Quit()
        {
            StandIn.Records.Quits++;
            StandIn.Records.Print("[Application] Quit");
            World.Broadcast("OnApplicationQuit", null);
        }

        public static void OpenURL(string url)
        {
            StandIn.Records.Urls.Add(url);
            StandIn.Records.Print("[Application] OpenURL " + url);
        }

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }
}
