// Stand-in for Unity's UnityEngine.Animator, StateMachineBehaviour and AnimatorStateInfo: parameters and the requested state are held; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => Animator.StringToHash(name) == shortNameHash;
    }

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

        public float speed { get; set; } = 1f;

        public void SetBool(int id, bool value) => _params[id] = value;
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public bool GetBool(int id) => _params.TryGetValue(id, out var v) && v is bool b && b;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public void SetInteger(int id, int value) => _params[id] = value;
        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);
        public int GetInteger(int id) => _params.TryGetValue(id, out var v) && v is int i ? i : 0;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public void SetFloat(int id, float value) => _params[id] = value;
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public float GetFloat(int id) => _params.TryGetValue(id, out var v) && v is float f ? f : 0f;
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        // A trigger stays set until reset (no state machine consumes it here).
        public void SetTrigger(int id) => _params[id] = true;
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void ResetTrigger(int id) => _params[id] = false;
        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void Play(string stateName) => _stateHash = StringToHash(stateName);
        public void Play(int stateNameHash) => _stateHash = stateNameHash;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { shortNameHash = _stateHash };
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }
}
