// Stand-in for the Unity engine, which does not run here: only what the project's scripts call
// and what a host (the example or a test) needs to lay out an effect and send it Unity's messages.
// Objects, components and particle systems hold their values; nothing is simulated or rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference counts as false here, while Unity also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>()
        {
            return gameObject.ComponentsInChildren<T>(true, false).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.ComponentsInChildren<T>(includeInactive, true).ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
        }

        public string name { get; }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only sets the flag, while Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity sends Awake to a new behaviour on an active object at once, but this stub sends
        /// nothing, so a host must broadcast Awake itself.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        // Calls the method of that name, public or not, on every MonoBehaviour of this object and its children.
        public void BroadcastMessage(string methodName)
        {
            foreach (var behaviour in ComponentsInChildren<MonoBehaviour>(false, true).ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                method?.Invoke(behaviour, null);
            }
        }

        // This object's components first, then its children's; an inactive object is left out with its children.
        internal IEnumerable<T> ComponentsInChildren<T>(bool includeInactive, bool withChildren)
        {
            if (!activeSelf && !includeInactive) return Enumerable.Empty<T>();
            var own = _components.OfType<T>();
            if (!withChildren) return own;
            return own.Concat(transform.Children.SelectMany(child => child.gameObject.ComponentsInChildren<T>(includeInactive, true)));
        }
    }

    public class Transform
    {
        internal Transform(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        internal GameObject gameObject { get; }

        internal List<Transform> Children { get; } = new List<Transform>();

        /// <summary>
        /// Unlike Unity, this never removes the transform from a previous parent's children, and a
        /// null parent throws here where Unity makes the object a root.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.Children.Add(this);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);

        public static Color operator +(Color x, Color y)
        {
            return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        }

        public static Color operator -(Color x, Color y)
        {
            return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        }

        public override string ToString()
        {
            return $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
        }
    }

    /// <summary>
    /// Unity's enum has more members, such as SphereShell, and other numeric values, so only the
    /// names match.
    /// </summary>
    public enum ParticleSystemShapeType
    {
        Sphere,
        Hemisphere,
        Cone,
        Box,
        Circle,
        Rectangle
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmitting,
        StopEmittingAndClear
    }

    // Holds the values that the modules read and write; plays and stops, but simulates no particles.
    public class ParticleSystem : Component
    {
        private MinMaxGradient _startColor;
        private MinMaxCurve _startLifetime;
        private MinMaxCurve _startSpeed;
        private MinMaxCurve _startSize;
        private MinMaxCurve _startRotation;
        private MinMaxCurve _gravityModifier;
        private MinMaxCurve _rateOverTime;
        private ParticleSystemShapeType _shapeType;
        private float _radius;

        public MainModule main => new MainModule(this);

        public EmissionModule emission => new EmissionModule(this);

        public ShapeModule shape => new ShapeModule(this);

        public bool isPlaying { get; private set; }

        public float time { get; set; }

        public void Play(bool withChildren)
        {
            foreach (var system in Systems(withChildren))
            {
                system.isPlaying = true;
            }
        }

        public void Stop(bool withChildren)
        {
            Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        }

        // With no particles simulated, clearing has nothing to remove: both behaviours stop.
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            foreach (var system in Systems(withChildren))
            {
                system.isPlaying = false;
            }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        }

        public struct MainModule
        {
            private readonly ParticleSystem _system;

            internal MainModule(ParticleSystem system)
            {
                _system = system;
            }

            public MinMaxGradient startColor
            {
                get => _system._startColor;
                set => _system._startColor = value;
            }

            public MinMaxCurve startLifetime
            {
                get => _system._startLifetime;
                set => _system._startLifetime = value;
            }

            public MinMaxCurve startSpeed
            {
                get => _system._startSpeed;
                set => _system._startSpeed = value;
            }

            public MinMaxCurve startSize
            {
                get => _system._startSize;
                set => _system._startSize = value;
            }

            public MinMaxCurve startRotation
            {
                get => _system._startRotation;
                set => _system._startRotation = value;
            }

            public MinMaxCurve gravityModifier
            {
                get => _system._gravityModifier;
                set => _system._gravityModifier = value;
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem _system;

            internal EmissionModule(ParticleSystem system)
            {
                _system = system;
            }

            public MinMaxCurve rateOverTime
            {
                get => _system._rateOverTime;
                set => _system._rateOverTime = value;
            }
        }

        public struct ShapeModule
        {
            private readonly ParticleSystem _system;

            internal ShapeModule(ParticleSystem system)
            {
                _system = system;
            }

            public ParticleSystemShapeType shapeType
            {
                get => _system._shapeType;
                set => _system._shapeType = value;
            }

            public float radius
            {
                get => _system._radius;
                set => _system._radius = value;
            }
        }

        /// <summary>
        /// Holds only a constant, while Unity's curve also has a mode, curves and a min and max
        /// constant.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve { constant = constant };
            }
        }

        public struct MinMaxGradient
        {
            public Color colorMin;
            public Color colorMax;
        }
    }
}
