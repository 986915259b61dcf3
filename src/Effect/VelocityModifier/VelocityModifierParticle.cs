/*
 * Registers itself on Awake as a velocity modifier view and plays a particle effect that matches
 * the sign of each applied modifier.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Effect.VelocityModifier
{
    public class VelocityModifierParticle : MonoBehaviour, IVelocityModifierView
    {
        public ParticleSystem _particleSystemSlowed;
        
        public ParticleSystem _particleSystemFastened;
        
        [Inject] 
        protected readonly Contexts _contexts;

        private float _startingValue;

        void Awake()
        {
            var entity = _contexts.core.CreateEntity();
            
            entity.AddVelocityModifierView(this);
        }

        public void VelocityModifierApplied(float value)
        {
            // Zero plays nothing. A positive value plays the fastened system and a negative one
            // plays the slowed system, and an unassigned system is skipped.
            if (value == 0) return;

            if (value > 0 && _particleSystemFastened != null)
            {
                _particleSystemFastened.Play();
            } else if (value < 0 && _particleSystemSlowed != null)
            {
                _particleSystemSlowed.Play();
            }
                
        }

    }
}
