// Stand-in for Unity's physics, rendering, sound, navigation and UI parts (not rebuilt): they keep
// the values the scripts set, and art is blank placeholders that have only a name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14,
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetTexture(string name, Texture value) => textures[name] = value;

        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class SplatPrototype
    {
        public Texture2D texture { get; set; }
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
    }

    /// <summary>Keeps its settings and destination; desiredVelocity points to the destination.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float radius { get; set; }
        public float speed { get; set; }
        public float height { get; set; }
        public int avoidancePriority { get; set; }
        public Vector3 destination { get; set; }
        public Vector3 desiredVelocity => (destination - transform.position).normalized * speed;

        /// <summary>
        /// This always returns true and desiredVelocity aims straight at the destination, unlike
        /// Unity, where SetDestination can fail and desiredVelocity follows the path the agent
        /// computes.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Image image => GetComponent<Image>();
    }
}
