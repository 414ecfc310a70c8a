/*
 * Sets start size to the modifier times the constant size read on first access, so 2 doubles it.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class StartSizeSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var main = ParticleSystem.main;
            main.startSize = value * defaultValue;
        }

        protected override float GetDefaultValue()
        {
            return ParticleSystem.main.startSize.constant;
        }
    }
}
