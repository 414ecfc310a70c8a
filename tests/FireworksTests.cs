/*
 * Tests the fireworks controller, its setters and the gizmo behaviour on the effect that Effect
 * lays out. Each test sends Awake and Start through Load when it needs them, calls controller or
 * gizmo methods, and reads back the values that the stub particle systems hold. The stub simulates
 * nothing, so time and playing state change only through the code under test or the test itself.
 * ProjectData.IsDesktopEditor is static and is shared across tests, so the gizmo theory sets it
 * before it loads.
 */
using System;
using Evvavo;
using Evvavo.Types.Fireworks_526ca583207d4f8e8d9c3a43e0fc4232;
using ParticlesSystemLibrary;
using UnityEngine;
using Xunit;

namespace Fireworks.Tests
{
    public class FireworksTests
    {
        /// <summary>
        /// xUnit builds the class once for each test case, so every test starts with a fresh effect
        /// that has not yet been sent Awake or Start.
        /// </summary>
        private readonly Effect _effect = new Effect();

        // Sends Awake and Start to the effect that Effect lays out, as Unity does when it loads it.
        private void Load()
        {
            _effect.Root.BroadcastMessage("Awake");
            _effect.Root.BroadcastMessage("Start");
        }

        [Fact]
        public void SetColorKeepsEachSettersOffsetFromTheFirstAndTheTwoColorSpread()
        {
            Load();
            var color = new Color(0.5f, 1, 0, 1);

            _effect.Controller.SetColor(color);

            Assert.Equal(color, _effect.Sparks.main.startColor.colorMax);
            // The colours start as Sparks (1, 0.5, 0, 1)..(1, 1, 0, 1) and Trail (0.5, 0.5, 1, 1).
            // The new maximum (0.5, 1, 0, 1) minus the old spread (0, 0.5, 0, 0) gives this
            // minimum.
            Assert.Equal(new Color(0.5f, 0.5f, 0, 1), _effect.Sparks.main.startColor.colorMin);
            // The new colour plus Trail's old colour minus Sparks's old maximum: (0.5, 1, 0, 1) +
            // (-0.5, -0.5, 1, 0) = (0, 0.5, 1, 1).
            Assert.Equal(new Color(0, 0.5f, 1, 1), _effect.Trail.main.startColor.colorMax);
            Assert.Equal(color, _effect.Controller.GetColor());
        }

        [Fact]
        public void WithoutColorSettersSetColorDoesNothingAndGetColorIsBlack()
        {
            // A controller with no child systems and no setters, sent Awake but not Start.
            var root = new GameObject("Plain");
            var controller = root.AddComponent<ParticleSystemController>();
            root.BroadcastMessage("Awake");

            controller.SetColor(new Color(1, 1, 1, 1));

            Assert.Equal(Color.black, controller.GetColor());
        }

        // A scaling modifier multiplies the value its setter first read, so a second call does not
        // compound; gravity and start rotation take the value as given.
        [Theory]
        [InlineData(nameof(ParticleSystemController.SetEmissionRateModifier), true)]
        [InlineData(nameof(ParticleSystemController.SetLifetimeModifier), true)]
        [InlineData(nameof(ParticleSystemController.SetParticlesSpeedModifier), true)]
        [InlineData(nameof(ParticleSystemController.SetEmitterRadiusModifier), true)]
        [InlineData(nameof(ParticleSystemController.SetStartSizeModifier), true)]
        [InlineData(nameof(ParticleSystemController.SetGravityModifier), false)]
        [InlineData(nameof(ParticleSystemController.SetStartRotationModifier), false)]
        public void ModifierSetsEverySystemsValue(string method, bool scales)
        {
            // Maps each method name to a read of the one value that method changes.
            Func<ParticleSystem, float> read = method switch
            {
                nameof(ParticleSystemController.SetEmissionRateModifier) => s => s.emission.rateOverTime.constant,
                nameof(ParticleSystemController.SetLifetimeModifier) => s => s.main.startLifetime.constant,
                nameof(ParticleSystemController.SetParticlesSpeedModifier) => s => s.main.startSpeed.constant,
                nameof(ParticleSystemController.SetEmitterRadiusModifier) => s => s.shape.radius,
                nameof(ParticleSystemController.SetStartSizeModifier) => s => s.main.startSize.constant,
                nameof(ParticleSystemController.SetGravityModifier) => s => s.main.gravityModifier.constant,
                _ => s => s.main.startRotation.constant
            };
            // Binds the named public instance method to this controller, so each method name in
            // the data must exist on ParticleSystemController with one float parameter.
            var set = (Action<float>)Delegate.CreateDelegate(typeof(Action<float>), _effect.Controller, method);
            // Read before Load, so these are the values AddSystem gave, for example a rate of 20
            // for Sparks and 40 for Trail.
            var sparksStart = read(_effect.Sparks);
            var trailStart = read(_effect.Trail);
            Load();

            set(2);
            set(3);

            // A rate of 20 becomes 40 and then 60, which is 3 times the start and not 120. Gravity
            // and rotation end at 3 whatever they started at.
            Assert.Equal(scales ? 3 * sparksStart : 3, read(_effect.Sparks));
            Assert.Equal(scales ? 3 * trailStart : 3, read(_effect.Trail));
        }

        [Fact]
        public void SetEmitterShapeGivesEverySystemTheFormsShape()
        {
            Load();
            var shapes = new[]
            {
                (EmissionForm.Sphere, ParticleSystemShapeType.Sphere),
                (EmissionForm.Hemisphere, ParticleSystemShapeType.Hemisphere),
                (EmissionForm.Cone, ParticleSystemShapeType.Cone),
                (EmissionForm.Box, ParticleSystemShapeType.Box),
                (EmissionForm.Rectangle, ParticleSystemShapeType.Rectangle),
                (EmissionForm.Circle, ParticleSystemShapeType.Circle)
            };

            foreach (var (form, shape) in shapes)
            {
                _effect.Controller.SetEmitterShape(form.ToParticleShape());

                Assert.Equal(shape, _effect.Sparks.shape.shapeType);
                Assert.Equal(shape, _effect.Trail.shape.shapeType);
            }
        }

        [Fact]
        public void ToParticleShapeThrowsForAValueOutsideTheForms()
        {
            // Circle is 5, so 6 lies just past the last form.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((EmissionForm)6).ToParticleShape());
        }

        [Fact]
        public void PlaybackPlaysStopsRewindsAndAbortsWithChildren()
        {
            // A grandchild system under Sparks, added before Load so that it is in place when
            // Awake and Start run, and used to check that play reaches systems below the direct
            // children.
            var nested = new GameObject("Nested");
            nested.transform.SetParent(_effect.Sparks.gameObject.transform);
            var nestedSystem = nested.AddComponent<ParticleSystem>();
            Load();

            _effect.Controller.SetPlaybackPlay();
            Assert.True(_effect.Controller.IsPlaying);
            Assert.True(nestedSystem.isPlaying);
            // Stopping Trail alone must leave IsPlaying true while Sparks still plays.
            _effect.Trail.Stop(true);
            Assert.True(_effect.Controller.IsPlaying);

            // Stands in for time the engine would advance. The assertion after the stop expects it
            // back at 0.
            _effect.Sparks.time = 1.5f;
            _effect.Controller.SetPlaybackStop();
            Assert.False(_effect.Controller.IsPlaying);
            Assert.Equal(0, _effect.Sparks.time);

            _effect.Controller.SetPlaybackPlay();
            _effect.Controller.SetPlaybackAbort();
            Assert.False(_effect.Controller.IsPlaying);
        }

        [Fact]
        public void PlaybackSetterDoesNothingBeforeItsStart()
        {
            // Awake only, without Start, so the test expects play to do nothing.
            _effect.Root.BroadcastMessage("Awake");

            _effect.Controller.SetPlaybackPlay();

            Assert.False(_effect.Controller.IsPlaying);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GizmoAtStartShowsOnlyInTheDesktopEditor(bool isDesktopEditor)
        {
            // Static state that later tests also see, so it is set before Awake and Start read it.
            ProjectData.IsDesktopEditor = isDesktopEditor;

            Load();

            Assert.Equal(isDesktopEditor, _effect.Gizmo.activeSelf);
        }

        [Theory]
        [InlineData(GameMode.Editor, GameMode.Play, true)]
        [InlineData(GameMode.Play, GameMode.Editor, false)]
        public void GizmoOnSwitchShowsOnlyInTheEditorMode(GameMode newMode, GameMode oldMode, bool shown)
        {
            // Starts the gizmo in the opposite state, so the assertion can only pass if
            // OnSwitchMode changed it.
            _effect.Gizmo.SetActive(!shown);

            _effect.GizmoBehaviour.OnSwitchMode(newMode, oldMode);

            Assert.Equal(shown, _effect.Gizmo.activeSelf);
        }

        [Fact]
        public void TestColorSetterAppliesItsFieldsOnUpdate()
        {
            // Added before Load so that it also gets Awake and Start, and its fields are set
            // before anything reads them.
            var driver = _effect.Root.AddComponent<TestColorSetter>();
            driver.Controller = _effect.Controller;
            driver.Color = new Color(0, 0, 0.5f, 1);
            driver.Time = 2;
            driver.Speed = 3;
            Load();

            _effect.Root.BroadcastMessage("Update");

            Assert.Equal(driver.Color, _effect.Sparks.main.startColor.colorMax);
            // Sparks was built with scale 1, so its lifetime 2 times Time 2 gives 4, and its speed
            // 5 times Speed 3 gives 15.
            Assert.Equal(4, _effect.Sparks.main.startLifetime.constant);
            Assert.Equal(15, _effect.Sparks.main.startSpeed.constant);
        }
    }
}
