// Stand-in for the engine's 3D physics queries (UnityEngine.Physics, Collider, RaycastHit). The game is
// 2D and holds no 3D colliders, so every 3D query finds nothing.
namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
    }
}
