// Stand-in for Cinemachine's virtual camera: a plain MonoBehaviour (the game only finds it, binds it and turns it on and off); no camera is driven.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour { }
}
