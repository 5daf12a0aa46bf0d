// Stand-in for UnityEngine (Unity's engine API): built-in components: Camera, renderers and materials,
// colliders, Animator, ParticleSystem, audio.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Projects through its transform, a 60° field of view (or orthographic size 5) and the 1280x720 screen.
    public class Camera : Behaviour
    {
        const float FieldOfView = 60f, OrthographicSize = 5f;
        public bool orthographic;

        public static Camera main => Engine.behaviours.OfType<Camera>()
            .FirstOrDefault(c => !c.destroyed && c.enabled && c.go.Live && c.go.tag == "MainCamera");

        /// <summary>
        /// Field of view and orthographic size are fixed here, whereas Unity's Camera exposes both
        /// as settable properties.
        /// </summary>
        float HalfHeight(float distance) =>
            orthographic ? OrthographicSize : distance * MathF.Tan(FieldOfView * Mathf.Deg2Rad / 2f);

        const float Aspect = 1280f / 720f;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * (h * Aspect),
                (p.y / Screen.height * 2f - 1f) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z);
            if (Math.Abs(h) < 1e-12f)
            {
                return new Vector3(Screen.width / 2f, Screen.height / 2f, local.z);
            }
            return new Vector3((local.x / (h * Aspect) + 1f) / 2f * Screen.width,
                (local.y / h + 1f) / 2f * Screen.height, local.z);
        }
    }

    // One object per name.
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// A name that matches no shader still gives a new Shader here, whereas Unity's Shader.Find
        /// returns null for an unknown name.
        /// </summary>
        public static Shader Find(string name) =>
            shaders.TryGetValue(name, out Shader s) ? s : shaders[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
        }

        public Shader shader { get; set; }
    }

    public class MeshFilter : Component
    {
    }

    // `material` gives this renderer's own copy.
    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        bool owned;

        public Material sharedMaterial
        {
            get => m_Materials.FirstOrDefault();
            set
            {
                m_Materials = m_Materials.Skip(1).Prepend(value).ToArray();
                owned = false;
            }
        }

        public Material material
        {
            get => materials.FirstOrDefault();
            set => sharedMaterial = value;
        }

        public Material[] materials
        {
            get
            {
                if (!owned)
                {
                    m_Materials = m_Materials
                        .Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
                }
                owned = true;
                return (Material[])m_Materials.Clone();
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    // Clips last 1 s.
    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    // A changed int parameter starts a new state; its time grows with deltaTime * speed.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
        public float speed = 1f;
        float time;

        public void SetInteger(string name, int value)
        {
            if (parameters.TryGetValue(name, out int old) ? old != value : value != 0)
            {
                time = 0;
            }
            parameters[name] = value;
        }

        public int GetInteger(string name) => parameters.GetValueOrDefault(name);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = time };
        /// <summary>
        /// Always false here because this stub has no transitions, whereas Unity returns true while
        /// a layer blends between states.
        /// </summary>
        public bool IsInTransition(int layerIndex) => false;
        internal override void Advance(float deltaTime) => time += deltaTime * speed;
    }

    // Nothing is drawn here.
    public class ParticleSystem : Component
    {
        public void Play(bool withChildren = true)
        {
        }
    }

    // Plays until stopped (the clips are empty placeholders).
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
