/*
 * Moves a two-colour start colour range while keeping its spread: colorMax becomes the given
 * colour, and colorMin keeps the offset from colorMax that Awake captured.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public class TwoColorSetter : ColorSetter
    {
        private Color _delta;

        private void Awake()
        {
            _delta = ParticleSystem.main.startColor.colorMin - ParticleSystem.main.startColor.colorMax;
        }

        public override void SetColor(Color color)
        {
            if (!ParticleSystem) return;
            var main = ParticleSystem.main;
            var mainStartColor = main.startColor;
            mainStartColor.colorMin = color + _delta;
            mainStartColor.colorMax = color;
            main.startColor = mainStartColor;
        }
    }
}
