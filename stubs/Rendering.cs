// Stand-in for Unity's camera, renderers, colliders, animation and audio (UnityEngine). Nothing
// is drawn or played: each keeps the state the scripts set and read, and the camera is
// orthographic and maps world units to screen pixels.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1280, pixelHeight = 720;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        float pixelsPerUnit
        {
            get { return pixelHeight / (2f * orthographicSize); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x * pixelsPerUnit + pixelWidth / 2f, offset.y * pixelsPerUnit + pixelHeight / 2f, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - pixelWidth / 2f) / pixelsPerUnit, (position.y - pixelHeight / 2f) / pixelsPerUnit, position.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Vector2 size = new Vector2(1f, 1f);

        public override Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0f)); }
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The box in world units; empty while the collider is off, as in Unity.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                    return new Bounds();
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * System.Math.Abs(scale.x), size.y * System.Math.Abs(scale.y), size.z * System.Math.Abs(scale.z)));
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state last asked for by Play.
        /// </summary>
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
