/*
 * Makes the attached camera render with a replacement shader looked up by name, matched per object
 * by its RenderType tag.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ShowTransparentEffect : MonoBehaviour {
    private Camera _camera;

    private void Awake() {
        _camera = GetComponent<Camera>();
    }

    private void Start() {
        Shader shader = Shader.Find("Replacement/ReplacementShowTransparent");
        
        _camera.SetReplacementShader(shader, "RenderType");
    }
}
