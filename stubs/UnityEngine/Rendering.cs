// Stand-in for Unity's rendering components and assets: they hold their values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material instance;

        /// <summary>As in Unity, the first read makes this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (instance == null || (object)sharedMaterial != instance) sharedMaterial = instance = new Material(sharedMaterial);
                return instance;
            }
            set { sharedMaterial = instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Unlike Unity, reading mesh does not copy the shared mesh; both names give the same
        /// object.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class Mesh : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            color = source.color;
            name = source.name + " (Instance)";
        }
    }

    public class Projector : Behaviour { }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5, startLifetime = 5, emissionRate = 10;
        public int maxParticles = 1000;
        public bool isPlaying;
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component
    {
        public float maxEmission, minEmission;
        public bool emit = true;
    }

    /// <summary>Records the last state played or cross-faded and the last trigger set.</summary>
    public class Animator : Behaviour
    {
        public string lastState, lastTrigger;
        public float speed = 1, normalizedTime;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { lastState = stateName; this.normalizedTime = normalizedTime; }
        /// <summary>
        /// The transition time is ignored and only the state name is kept, where Unity blends over
        /// that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { lastState = stateName; }
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }
}
