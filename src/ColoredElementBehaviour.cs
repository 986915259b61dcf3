/*
 * Base for colored pieces: it caches the object's Renderer in Awake and swaps its material, while
 * the Color overload does nothing unless a subclass overrides it.
 */
using UnityEngine;

namespace Zalvevex {

[RequireComponent(typeof(Renderer))]
public class ColoredElementBehaviour : MonoBehaviour {
    protected Renderer _renderer;

    protected virtual void Awake() {
        _renderer = GetComponent<Renderer>();
    }

    public virtual void SetColor(Material material) {
        _renderer.material = material;
    }

    public virtual void SetColor(Color color) { }
}
}
