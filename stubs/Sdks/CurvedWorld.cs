// Stand-in for the VacuumShaders curved-world controller: holds the bend state; the bend itself is only drawn, so points are not moved.
using UnityEngine;

namespace VacuumShaders.CurvedWorld {

    public enum BEND_TYPE { Universal, LittlePlanet, CylindricalTower, ClassicRunner }

    /// <summary>The scene's controller; `get` is the enabled one (null when there is none).</summary>
    public class CurvedWorld_Controller : MonoBehaviour {
        public static CurvedWorld_Controller get;

        public BEND_TYPE bendType = BEND_TYPE.Universal;
        public bool bendEnabled = true;

        void OnEnable() { get = this; }
        void OnDisable() { if (get == this) get = null; }

        public void EnableBend() { bendEnabled = true; }
        public void DisableBend() { bendEnabled = false; }

        public Vector3 TransformPoint(Vector3 point, BEND_TYPE bendType) { return point; }
    }
}
