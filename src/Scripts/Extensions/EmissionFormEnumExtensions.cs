/*
 * Maps the six listed EmissionForm values to the ParticleSystemShapeType members of the same name;
 * any other value throws ArgumentOutOfRangeException.
 */
using System;
using UnityEngine;
namespace Evvavo.Types.Fireworks_526ca583207d4f8e8d9c3a43e0fc4232
{
    public static class EmissionFormExtensions
    {
        public static ParticleSystemShapeType ToParticleShape(this EmissionForm form)
        {
            // The discard arm throws instead of falling back to a default, so an EmissionForm
            // value not listed here fails at conversion.
            return form switch
            {
                EmissionForm.Sphere => ParticleSystemShapeType.Sphere,
                EmissionForm.Hemisphere => ParticleSystemShapeType.Hemisphere,
                EmissionForm.Cone => ParticleSystemShapeType.Cone,
                EmissionForm.Box => ParticleSystemShapeType.Box,
                EmissionForm.Rectangle => ParticleSystemShapeType.Rectangle,
                EmissionForm.Circle => ParticleSystemShapeType.Circle,
                _ => throw new ArgumentOutOfRangeException(nameof(form), form, null)
            };
        }
    }
}
