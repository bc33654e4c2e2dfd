// Stand-in for the engine's renderer and physics types (UnityEngine): plain holders of the values set.
// Nothing is drawn; a gizmo draw is logged. The example's host moves bodies and sends their messages.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) => Debug.Log("gizmo sphere at " + center + " r " + radius + " " + color);
        public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log("gizmo wire sphere at " + center + " r " + radius + " " + color);
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
