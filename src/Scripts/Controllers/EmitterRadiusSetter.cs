/*
 * Scales shape radius by the modifier, starting from the radius captured on first access: 1.5 with
 * a radius of 2 gives 3.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class EmitterRadiusSetter : NumberParameterSetter
    {
        public override void SetModifier(float value)
        {
            var shape = ParticleSystem.shape;
            shape.radius = defaultValue * value;
        }

        protected override float GetDefaultValue()
        {
            return ParticleSystem.shape.radius;
        }
    }
}
