// Stand-in for Unity's UnityEngine.ParticleSystem and its modules: module settings and the particle list are held; nothing is simulated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        readonly List<Particle> _particles = new List<Particle>();
        MinMaxGradient _startColor = new MinMaxGradient(Color.white);
        float _startLifetime = 5f;
        bool _emissionEnabled = true;

        public int particleCount => _particles.Count;
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        // Nothing is simulated, so playing and stopping change nothing here.
        public void Play() { }
        public void Stop() { }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, _particles.Count);
            _particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            _particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) _particles.Add(particles[i]);
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public Color32 startColor { get; set; }
            /// <summary>
            /// This returns the start colour unchanged. Unity also applies the system's
            /// colour-over-lifetime and similar modules to the particle's current state.
            /// </summary>
            public Color32 GetCurrentColor(ParticleSystem system) => startColor;
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { this.color = color; }
            public Color color { get; set; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public MinMaxGradient startColor { get => _ps._startColor; set => _ps._startColor = value; }
            public float startLifetimeMultiplier { get => _ps._startLifetime; set => _ps._startLifetime = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem _ps;
            internal EmissionModule(ParticleSystem ps) { _ps = ps; }
            public bool enabled { get => _ps._emissionEnabled; set => _ps._emissionEnabled = value; }
        }
    }
}
