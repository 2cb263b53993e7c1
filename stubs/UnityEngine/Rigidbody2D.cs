// Stand-in for Unity's Rigidbody2D: only the kinematic switch; nothing falls.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }
}
