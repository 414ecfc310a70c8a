/*
 * Writes the modifier straight into start rotation, in radians, instead of scaling a captured
 * default.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class StartRotationSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var main = ParticleSystem.main;
            main.startRotation = value;
        }

        protected override float GetDefaultValue()
        {
            return 0;
        }
    }
}
