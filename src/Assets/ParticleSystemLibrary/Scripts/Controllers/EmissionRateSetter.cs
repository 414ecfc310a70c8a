/*
 * Scales the emission rate over time by a modifier, applied to the constant rate captured when the
 * ParticleSystem is first accessed.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class EmissionRateSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var emissionModule = ParticleSystem.emission;
            emissionModule.rateOverTime = defaultValue * value;
        }

        protected override float GetDefaultValue()
        {
            return ParticleSystem.emission.rateOverTime.constant;
        }
    }
}
