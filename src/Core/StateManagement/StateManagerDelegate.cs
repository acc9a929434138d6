/*
 * Contract for an object that lists state names, gives their state type, and copies state to or
 * from an IState.
 */
using System;

namespace Core.StateManagement
{
    public interface StateManagerDelegate
    {
        string[] GetStates();
        Type GetStateType();
        void CopyStateFrom(IState state);
        void CopyStateTo(IState state);
    }
}
