// Stand-in for the VacuumShaders curved-world controller: the bend is only drawn, so points are not moved and switching it does nothing.
using UnityEngine;

namespace VacuumShaders.CurvedWorld {

    public enum BEND_TYPE { Universal }

    /// <summary>The scene's controller; `get` is the enabled one (null when there is none).</summary>
    public class CurvedWorld_Controller : MonoBehaviour {
        public static CurvedWorld_Controller get;

        void OnEnable() { get = this; }
        void OnDisable() { if (get == this) get = null; }

        public void EnableBend() { }
        public void DisableBend() { }

        public Vector3 TransformPoint(Vector3 point, BEND_TYPE bendType) { return point; }
    }
}
