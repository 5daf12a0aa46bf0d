/*
 * Plays a particle effect each time SlipEffect finishes sliding out. It subscribes in Start, which
 * relies on SlipEffect.instance having been set in its Awake.
 */
using UnityEngine;

public class SlipEffectEnd : MonoBehaviour {
  public ParticleSystem slideLight;

  void Start() {
    SlipEffect.instance.end += BeginSlideEffect;
  }

  void BeginSlideEffect() {
    slideLight.Play();
  }
}
