using UnityEngine;

namespace Core.StateManagement
{
    /// <summary>
    /// Keeps one IState for each state that the StateManagerDelegate beside it names, on a child
    /// object of that name, made when missing.
    /// </summary>
    public class StateManager : MonoBehaviour
    {
        StateManagerDelegate stateDelegate;
        IState[] states;
        IState currentState;

        void InitStates()
        {
            stateDelegate = GetComponent<StateManagerDelegate>();
            string[] names = stateDelegate.GetStates();
            states = new IState[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                Transform child = transform.Find(names[i]);
                if (!child)
                {
                    child = new GameObject(names[i]).transform;
                    child.SetParent(transform, false);
                }
                states[i] = (IState)(child.GetComponent(stateDelegate.GetStateType()) ?? child.gameObject.AddComponent(stateDelegate.GetStateType()));
                states[i].Init();
            }
        }

        /// <summary>
        /// The current state is handed to CopyStateTo, then the new one to CopyStateFrom.
        /// </summary>
        public void SetState(int index)
        {
            if (states == null)
            {
                InitStates();
            }
            if (currentState)
            {
                stateDelegate.CopyStateTo(currentState);
            }
            currentState = states[index];
            stateDelegate.CopyStateFrom(currentState);
        }
    }
}
