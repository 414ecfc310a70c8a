/*
 * Abstract base for scripts that set the start colour of the ParticleSystem on their own
 * GameObject, which is fetched on first use and cached.
 */
using UnityEngine;

namespace ParticlesSystemLibrary
{
    public abstract class ColorSetter : MonoBehaviour
    {
        private ParticleSystem _particleSystem;

        public abstract void SetColor(Color color);

        public ParticleSystem ParticleSystem => GetParticleSystem();

        private ParticleSystem GetParticleSystem()
        {
            if (!_particleSystem)
            {
                _particleSystem = GetComponent<ParticleSystem>();
            }

            return _particleSystem;
        }

        public Color GetColor()
        {
            // Reads colorMax only, and returns black when no ParticleSystem is found.
            return ParticleSystem == null ? Color.black : ParticleSystem.main.startColor.colorMax;
        }

    }
}
