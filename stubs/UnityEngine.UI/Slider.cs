// Stand-in for Unity UI's Slider.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}
