// Stand-in for Unity UI's Button: whether it can be pressed. The host presses it by calling the
// method that the scene wires to it.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
