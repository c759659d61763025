using UnityEngine;

/// <summary>
/// Sets the sorting layer of the particle system.
/// </summary>
[ExecuteInEditMode]
public class ParticleSortLayer : MonoBehaviour {
    void Awake() {
        //Play particle systems NOT playing on awake
        if(particleSystem && particleSystem.playOnAwake == false && (particleSystem.transform.name == "Particle SystemLVL_1 1" )) {
            particleSystem.playOnAwake = true;
            particleSystem.Play();
        }
    }

    void Start() {
        // The legacy emitter is used only when no ParticleSystem is attached.
        if(particleSystem) {
            particleSystem.renderer.sortingLayerName = "Particles";
        } else if(particleEmitter) {
            particleEmitter.renderer.sortingLayerName = "Particles";
        }

        // Must follow the Particles assignment above, so this named effect ends up on Background.
        if(particleSystem && particleSystem.transform.name == "CvetanjeCvecaParticleSystem 1") {
            particleSystem.renderer.sortingLayerName = "Background";
        }
    }
}
