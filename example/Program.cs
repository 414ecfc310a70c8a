// Plays the hosts' part: lays out a fireworks effect as its prefab would, sends Unity's Awake and
// Start, drives the controller as the Fireworks object would, and switches the Evvavo mode once.
using System;
using System.Reflection;
using Evvavo;
using Evvavo.Types.Fireworks_526ca583207d4f8e8d9c3a43e0fc4232;
using ParticlesSystemLibrary;
using UnityEngine;

var root = new GameObject("Fireworks");
var controller = root.AddComponent<ParticleSystemController>();
var gizmoBehaviour = root.AddComponent<ParticleSystemGizmo>();
var gizmo = new GameObject("Gizmo");
gizmo.transform.SetParent(root.transform);
typeof(ParticleSystemGizmo).GetField("gizmo", BindingFlags.Instance | BindingFlags.NonPublic)
    .SetValue(gizmoBehaviour, gizmo);

var sparks = AddSystem(root, "Sparks", new Color(1, 0.5f, 0, 1), new Color(1, 1, 0, 1), 1);
sparks.gameObject.AddComponent<TwoColorSetter>();
var trail = AddSystem(root, "Trail", new Color(0.5f, 0.5f, 1, 1), new Color(0.5f, 0.5f, 1, 1), 2);
trail.gameObject.AddComponent<OneColorSetter>();

ProjectData.IsDesktopEditor = true;
root.BroadcastMessage("Awake");
root.BroadcastMessage("Start");
Console.WriteLine($"Gizmo active at Start in the desktop editor: {gizmo.activeSelf}");

controller.SetColor(new Color(0.5f, 1, 0, 1));
controller.SetEmissionRateModifier(2);
controller.SetLifetimeModifier(1.5f);
controller.SetParticlesSpeedModifier(0.5f);
controller.SetEmitterRadiusModifier(3);
controller.SetStartSizeModifier(2);
controller.SetGravityModifier(0.25f);
controller.SetStartRotationModifier(90);
controller.SetEmitterShape(EmissionForm.Cone.ToParticleShape());
controller.SetPlaybackPlay();
Console.WriteLine($"IsPlaying after play: {controller.IsPlaying}");
sparks.time = trail.time = 1.2f; // as the engine would advance it while playing
controller.SetPlaybackStop();
Console.WriteLine($"IsPlaying after stop: {controller.IsPlaying}");
Console.WriteLine($"GetColor: {controller.GetColor()}");

gizmoBehaviour.OnSwitchMode(GameMode.Play, GameMode.Editor);
Console.WriteLine($"Gizmo active after switching to Play: {gizmo.activeSelf}");

foreach (var system in new[] { sparks, trail })
{
    var main = system.main;
    Console.WriteLine($"{system.gameObject.name}: colour {main.startColor.colorMin}..{main.startColor.colorMax}, "
        + $"rate {system.emission.rateOverTime.constant}, lifetime {main.startLifetime.constant}, "
        + $"speed {main.startSpeed.constant}, radius {system.shape.radius}, size {main.startSize.constant}, "
        + $"gravity {main.gravityModifier.constant}, rotation {main.startRotation.constant}, "
        + $"shape {system.shape.shapeType}, time {system.time}, playing {system.isPlaying}");
}

// A child particle system with starting values times `scale`, and every setter but the colour one.
static ParticleSystem AddSystem(GameObject root, string name, Color colorMin, Color colorMax, float scale)
{
    var child = new GameObject(name);
    child.transform.SetParent(root.transform);
    var system = child.AddComponent<ParticleSystem>();
    var main = system.main;
    main.startColor = new ParticleSystem.MinMaxGradient { colorMin = colorMin, colorMax = colorMax };
    main.startLifetime = 2 * scale;
    main.startSpeed = 5 * scale;
    main.startSize = 0.5f * scale;
    main.gravityModifier = 1;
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
