/*
 * On Start, gives this object's Canvas the camera tagged MainCamera as its world camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

 namespace Zalvevex.UI
 {
     public class SetWorldCanvasCamera : MonoBehaviour
     {
         private void Start()
         {
             var canvas = GetComponent<Canvas>();
             canvas.worldCamera = Camera.main;
         }
     }
 }
