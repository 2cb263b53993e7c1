// Stand-in for Unity's touch input: the host sets the touches of one frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
