// Stand-in for Unity's CircleCollider2D.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius
        {
            get { return radius; }
        }
    }
}
