// Stand-in for Unity's UnityEngine.Animator, StateMachineBehaviour and AnimatorStateInfo: parameters and the requested state are held; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> _params = new Dictionary<int, object>();
        int _stateHash;

        // FNV-1a over the name's characters: the same name always gives the same id.
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261u;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619u; }
                return (int)h;
            }
        }

        public void SetBool(int id, bool value) => _params[id] = value;
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetInteger(int id, int value) => _params[id] = value;
        public void SetFloat(int id, float value) => _params[id] = value;
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        // A trigger stays set (no state machine consumes it here).
        public void SetTrigger(int id) => _params[id] = true;
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void Play(string stateName) => _stateHash = StringToHash(stateName);
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }
}
