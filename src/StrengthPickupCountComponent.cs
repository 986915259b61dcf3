/*
 * Unity component whose Start and Update methods are empty.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

public class StrengthPickupCountComponent : UnityEngine.MonoBehaviour
{

    void Start()
    { 
    }

    void Update()
    {
    }

    
}
