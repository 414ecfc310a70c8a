// Plays the hosts' part: lays out a fireworks effect as its prefab would, sends Unity's Awake and
// Start, drives the controller as the Fireworks object would, and switches the Evvavo mode once.
using System;
using Evvavo;
using Evvavo.Types.Fireworks_526ca583207d4f8e8d9c3a43e0fc4232;
using UnityEngine;

var effect = new Effect();
var controller = effect.Controller;

// This is set before Start, where the gizmo behaviour reads it to decide whether the gizmo shows.
ProjectData.IsDesktopEditor = true;
effect.Root.BroadcastMessage("Awake");
// Start must follow Awake, because the playback setter does nothing until it has had its Start.
effect.Root.BroadcastMessage("Start");
Console.WriteLine($"Gizmo active at Start in the desktop editor: {effect.Gizmo.activeSelf}");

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
effect.Sparks.time = effect.Trail.time = 1.2f; // as the engine would advance it while playing
controller.SetPlaybackStop();
Console.WriteLine($"IsPlaying after stop: {controller.IsPlaying}");
Console.WriteLine($"GetColor: {controller.GetColor()}");

// The new mode is Play, so the gizmo is hidden.
effect.GizmoBehaviour.OnSwitchMode(GameMode.Play, GameMode.Editor);
Console.WriteLine($"Gizmo active after switching to Play: {effect.Gizmo.activeSelf}");

// Expected: Sparks rate 40, lifetime 3, speed 2.5, radius 3, size 1. Trail doubles each of these.
// Both have gravity 0.25, rotation 90 and shape Cone.
foreach (var system in new[] { effect.Sparks, effect.Trail })
{
    var main = system.main;
    Console.WriteLine($"{system.gameObject.name}: colour {main.startColor.colorMin}..{main.startColor.colorMax}, "
        + $"rate {system.emission.rateOverTime.constant}, lifetime {main.startLifetime.constant}, "
        + $"speed {main.startSpeed.constant}, radius {system.shape.radius}, size {main.startSize.constant}, "
        + $"gravity {main.gravityModifier.constant}, rotation {main.startRotation.constant}, "
        + $"shape {system.shape.shapeType}, time {system.time}, playing {system.isPlaying}");
}
