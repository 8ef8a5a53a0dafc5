// Stand-in for the engine's rendering, audio and physics components: holders with no engine
// behind them. Rigidbody.AddForce only changes the velocity; the host moves the bodies.
namespace UnityEngine
{
    /// <summary>
    /// Plain property holders with no engine behind them, where only AudioSource, Rigidbody and
    /// CanvasGroup run logic in their methods or setters.
    /// </summary>
    public class Material : Object { }

    public class AudioClip : Object { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; }
        public float startSize { get; set; }

        public void Play() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void PlayDelayed(float delay) { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour { }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>
        /// The mode is ignored and the force always goes straight into velocity divided by mass,
        /// which matches Unity only for ForceMode.Impulse.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; set; }
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip { get; set; }
    }

    public struct JointSpring
    {
        public float spring;
    }

    public class WheelCollider : Collider
    {
        public WheelFrictionCurve forwardFriction { get; set; }
        public JointSpring suspensionSpring { get; set; }
    }

    public class CanvasGroup : Component
    {
        float value = 1f;

        public float alpha { get { return value; } set { this.value = Mathf.Clamp(value, 0f, 1f); } }
        public bool interactable { get; set; } = true;
    }
}
