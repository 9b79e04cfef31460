// Stand-in for the effect sample's EffectSequencer, the explosion that Mine and Missile instantiate:
// a plain script; the explosion's own scripts do the animating.
using UnityEngine;

public class EffectSequencer : MonoBehaviour
{
}
