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

        public static float time
        {
            get { return (float)Engine.time; }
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
    /// Touches queued by the host (EngineHost.QueueTouch); the mouse is never pressed, its position
    /// follows the first touch (as a touch device simulates the mouse).
    /// </summary>
    public class Input
    {
        public static Touch[] touches
        {
            get { return (Touch[])Engine.touches.Clone(); }
        }

        public static int touchCount
        {
            get { return Engine.touches.Length; }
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
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }
}
