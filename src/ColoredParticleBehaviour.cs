/*
 * Extends the colored element so that a child ParticleSystem's start color follows it. The
 * material overload also copies the material's "_Color" value to the particles, while the Color
 * overload changes only the particles and leaves the renderer alone.
 */
using UnityEngine;

namespace Zalvevex {

[RequireComponent(typeof(Renderer))]
public class ColoredParticleBehaviour : ColoredElementBehaviour {
    protected ParticleSystem _particle;

    protected override void Awake() {
        base.Awake();
        _particle = GetComponentInChildren<ParticleSystem>();
    }

    public override void SetColor(Material material) {
        base.SetColor(material);

        var main = _particle.main;
        main.startColor = material.GetColor("_Color");
    }
    
    public override void SetColor(Color c) {
        var main = _particle.main;
        main.startColor = c;
    }
}
}
