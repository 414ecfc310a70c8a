/*
 * Sets start speed to the modifier times the constant speed captured on first access, so 0.5
 * halves it.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class ParticleSpeedSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var main = ParticleSystem.main;
            main.startSpeed = value * defaultValue;
        }

        protected override float GetDefaultValue()
        {
            return ParticleSystem.main.startSpeed.constant;
        }
    }
}
