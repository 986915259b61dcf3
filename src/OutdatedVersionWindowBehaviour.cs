/*
 * Declares a MonoBehaviour type that can be attached to scene objects.
 */
using UnityEngine;

public class OutdatedVersionWindowBehaviour : MonoBehaviour {
    
	void Start () {
		
	}
	
	void Update () {
		
	}
}
