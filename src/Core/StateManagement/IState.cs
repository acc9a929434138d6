using UnityEngine;

namespace Core.StateManagement
{
    /// <summary>
    /// One state of a StateManager; its name is its object's name.
    /// </summary>
    public class IState : MonoBehaviour
    {
        public virtual void Init()
        {
        }
    }
}
