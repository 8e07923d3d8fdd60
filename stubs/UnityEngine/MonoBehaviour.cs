// Plain stand-in for the Unity engine's component base class; Unity is not on this machine.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }
}
