// Stand-in for Unity's PolygonCollider2D; here the polygon is a circle of the given radius.
namespace UnityEngine
{
    public class PolygonCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius
        {
            get { return radius; }
        }
    }
}
