/*
 * Empty MonoBehaviour: attaching it adds no behaviour.
 */
using UnityEngine;

public class FPSGraph : MonoBehaviour
{
}
