// Stand-in for the Unity engine (plain: lets the code run, renders nothing): Time, Input and touches.
namespace UnityEngine
{
    /// <summary>The stepped clock: every frame is EngineHost.DeltaTime long.</summary>
    public class Time
    {
        public static float deltaTime
        {
            get { return EngineHost.DeltaTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)Engine.time; }
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Touches queued by the host (EngineHost.QueueTouch); the mouse follows the first touch (as a
    /// touch device simulates the mouse): pressed while it lasts, its position kept after release.
    /// </summary>
    public class Input
    {
        public static Touch[] touches
        {
            get { return (Touch[])Engine.touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            return Engine.touches[index];
        }

        public static Vector3 mousePosition
        {
            get { return Engine.mouseposition; }
        }

        public static bool GetMouseButton(int button)
        {
            return MousePhase(button, TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return MousePhase(button, TouchPhase.Began);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return MousePhase(button, TouchPhase.Ended);
        }

        static bool MousePhase(int button, params TouchPhase[] phases)
        {
            return button == 0 && Engine.touches.Length > 0 && System.Array.IndexOf(phases, Engine.touches[0].phase) >= 0;
        }
    }
}
