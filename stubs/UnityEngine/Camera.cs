// Stand-in for the Unity engine (plain: lets the code run, renders nothing): UnityEngine.Camera.
namespace UnityEngine
{
    /// <summary>
    /// An orthographic view of the host screen (1080 x 1920): the screen's height
    /// spans 2 × orthographicSize world units around the camera's position.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; } = 5f;

        internal float aspect
        {
            get { return (float)Engine.screenwidth / Engine.screenheight; }
        }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                {
                    if (c is Camera cam && !cam.destroyed && cam.isActiveAndEnabled && cam.gameObject.tag == "MainCamera") return cam;
                }
                return null;
            }
        }

        /// <summary>z of the result = camera z + position.z (the distance in front of the camera).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(
                c.x + (position.x / Engine.screenwidth * 2f - 1f) * w,
                c.y + (position.y / Engine.screenheight * 2f - 1f) * h,
                c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(
                ((position.x - c.x) / w + 1f) / 2f * Engine.screenwidth,
                ((position.y - c.y) / h + 1f) / 2f * Engine.screenheight,
                position.z - c.z);
        }

        /// <summary>From the screen point at the camera's depth, straight ahead (+z).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
        }
    }
}
