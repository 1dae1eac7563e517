// Stand-in for the Unity engine (plain: lets the code run, renders nothing): renderers, sprites, materials, particles.
namespace UnityEngine
{
    /// <summary>Draws nothing; keeps what the code sets.</summary>
    public class Renderer : Component
    {
        Material mat;

        public bool enabled { get; set; } = true;

        public string sortingLayerName { get; set; } = "Default";

        public int sortingOrder { get; set; }

        public Material material
        {
            get { return mat ?? (mat = new Material()); }
        }

        /// <summary>Centred on the transform; empty here (subclasses size it).</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        /// <summary>A sprite counts as one world unit square, scaled by the transform.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), 0f));
            }
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    /// <summary>Blank art (scene builders may make one with new Sprite()).</summary>
    public sealed class Sprite : Object
    {
    }

    public sealed class ParticleSystem : Component
    {
        public void Stop()
        {
        }
    }
}
