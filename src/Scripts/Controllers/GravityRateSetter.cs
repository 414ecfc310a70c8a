/*
 * Writes the modifier directly as the gravity modifier, not as a factor of the captured default.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class GravityRateSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var main = ParticleSystem.main;
            main.gravityModifier = value;
        }

        protected override float GetDefaultValue()
        {
            return ParticleSystem.main.gravityModifier.constant;
        }
    }
}
