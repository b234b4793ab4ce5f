// Stand-in for the Unity engine's built-in components (UnityEngine). Rendering, physics, animation
// and audio are not rebuilt: these keep their state so the scripts (and the host) can read it.
// The camera maps screen points to the world as an orthographic camera does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps only the state that scripts set and read back: nothing is drawn, simulated, animated
    /// or heard, so each value here changes only when code changes it.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        float m_aspect = -1;

        public float orthographicSize { get; set; } = 5f;

        /// <summary>Screen width / height unless set.</summary>
        public float aspect
        {
            get { return m_aspect > 0 ? m_aspect : (float)Screen.width / Screen.height; }
            set { m_aspect = value; }
        }

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return Engine.scene.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float h = orthographicSize * 2f;
            // Ignores the camera's rotation and treats it as orthographic looking along +z, with
            // the input z simply added; Unity applies the camera's full transform and its
            // projection.
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * h * aspect,
                p.y + (position.y / Screen.height - 0.5f) * h, p.z + position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }

    public sealed class Sprite : Object
    {
        public Bounds bounds { get; internal set; }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    /// <summary>Keeps its parameters; a trigger reads back as a set bool.</summary>
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// The trigger stays set because no state machine consumes it; in Unity a transition that
        /// uses a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = 1; }
        public bool GetBool(string name) { return GetInteger(name) != 0; }
        public void SetInteger(string name, int value) { parameters[name] = value; }

        public int GetInteger(string name)
        {
            int v;
            return parameters.TryGetValue(name, out v) ? v : 0;
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    /// <summary>Not simulated: it keeps its velocity, and forces change it.</summary>
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Velocity changes at once, scaled by the frame's deltaTime for Force; Unity
            // accumulates the force and applies it in the next physics step.
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Collision2D
    {
        public Vector2 relativeVelocity { get; set; }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear,
        StopEmitting
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) { Set(true, withChildren); }
        public void Stop(bool withChildren = true) { Set(false, withChildren); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { Set(false, withChildren); }

        void Set(bool playing, bool withChildren)
        {
            foreach (var o in withChildren ? gameObject.Hierarchy() : new[] { gameObject })
                foreach (var ps in o.GetComponents<ParticleSystem>()) ps.isPlaying = playing;
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioListener : Behaviour
    {
    }

    /// <summary>Nothing is heard; the source keeps whether it is playing, paused or muted.</summary>
    public sealed class AudioSource : Behaviour
    {
        bool paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop or Pause because no clip ever ends; in Unity it turns
        /// false when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || paused;
            paused = false;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }

        /// <summary>No layout is kept: there is nothing to resize.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    /// <summary>Current while enabled; no UI is drawn, so no pointer is ever over it.</summary>
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }

        void OnDisable()
        {
            if (current == this) current = null;
        }

        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
