using System.Reflection;
using ParticlesSystemLibrary;
using UnityEngine;

// A fireworks effect laid out as its prefab would be, for the example and the tests: a root with the
// controller and the gizmo behaviour, its gizmo object, and two particle systems with every setter.
public class Effect
{
    /// <summary>
    /// Every field is fixed at construction, so each test's Effect has its own root, gizmo and
    /// systems.
    /// </summary>
    public readonly GameObject Root = new GameObject("Fireworks");
    public readonly GameObject Gizmo = new GameObject("Gizmo");
    public readonly ParticleSystemController Controller;
    public readonly ParticleSystemGizmo GizmoBehaviour;
    public readonly ParticleSystem Sparks;
    public readonly ParticleSystem Trail;

    public Effect()
    {
        Controller = Root.AddComponent<ParticleSystemController>();
        GizmoBehaviour = Root.AddComponent<ParticleSystemGizmo>();
        Gizmo.transform.SetParent(Root.transform);
        // The gizmo field is private, so reflection sets it. If it is renamed, GetField gives null
        // and SetValue throws NullReferenceException.
        typeof(ParticleSystemGizmo).GetField("gizmo", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(GizmoBehaviour, Gizmo);
        // Scale 1 gives lifetime 2, speed 5, size 0.5, gravity 1, rate 20 and radius 1. Its two
        // colours differ, which gives SetColor a spread to keep.
        Sparks = AddSystem("Sparks", new Color(1, 0.5f, 0, 1), new Color(1, 1, 0, 1), 1);
        Sparks.gameObject.AddComponent<TwoColorSetter>();
        // Scale 2 doubles every starting value: lifetime 4, speed 10, rate 40. Its single colour
        // sits at an offset from Sparks.
        Trail = AddSystem("Trail", new Color(0.5f, 0.5f, 1, 1), new Color(0.5f, 0.5f, 1, 1), 2);
        Trail.gameObject.AddComponent<OneColorSetter>();
    }

    // A child particle system with starting values times `scale`, and every setter but the colour one.
    private ParticleSystem AddSystem(string name, Color colorMin, Color colorMax, float scale)
    {
        var child = new GameObject(name);
        child.transform.SetParent(Root.transform);
        var system = child.AddComponent<ParticleSystem>();
        var main = system.main;
        main.startColor = new ParticleSystem.MinMaxGradient { colorMin = colorMin, colorMax = colorMax };
        main.startLifetime = 2 * scale;
        main.startSpeed = 5 * scale;
        main.startSize = 0.5f * scale;
        main.gravityModifier = scale;
        var emission = system.emission;
        emission.rateOverTime = 20 * scale;
        var shape = system.shape;
        shape.radius = scale;
        child.AddComponent<EmissionRateSetter>();
        child.AddComponent<LifetimeSetter>();
        child.AddComponent<ParticleSpeedSetter>();
        child.AddComponent<EmitterRadiusSetter>();
        child.AddComponent<StartSizeSetter>();
        child.AddComponent<GravityRateSetter>();
        child.AddComponent<StartRotationSetter>();
        child.AddComponent<EmitterShapeSetter>();
        child.AddComponent<PlaybackSetter>();
        return system;
    }
}
