// Stand-in for Unity's ParticleSystem: draws nothing, and removes its object once its duration has
// passed, as Unity's stop action Destroy does.
namespace UnityEngine
{
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1f;

        void Start()
        {
            Destroy(gameObject, duration);
        }
    }
}
