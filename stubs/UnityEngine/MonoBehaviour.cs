// Stand-in for Unity's MonoBehaviour: a script whose Awake, Start, Update, OnTriggerEnter2D and
// OnDestroy the frame loop calls, with Invoke on scaled time.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, time = time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => ReferenceEquals(i.behaviour, this) && i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
