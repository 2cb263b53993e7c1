// Stand-in for Unity's Collider2D: a trigger circle around the object's position, sized by its scale.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal abstract float Radius { get; }

        internal float worldRadius
        {
            get { return Radius * transform.radiusScale; }
        }

        internal bool live
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }
}
