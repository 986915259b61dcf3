/*
 * Shows one particle effect per frenzy level. On injection it registers itself as a frenzy-level
 * listener. On each change it stops every effect and then plays only the one for the new level, or
 * none for zero or below.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class FrenzyParticlesBehaviour : MonoBehaviour, IFrenzyLevelListener
    {
        public List<ParticleSystem> FrenzylvlToParticles;

        [Inject]
        public void Init(Contexts contexts)
        {
            contexts.core.CreateEntity().AddFrenzyLevelListener(this);
        }

        public void LevelChanged(int newLevel)
        {
            TurnOffParticles();

            if (newLevel <= 0)
                return;
            
            // Levels beyond the end of the list reuse the last effect: with three entries, level 5
            // plays index 2 and level 1 plays index 0.
            newLevel = newLevel <= FrenzylvlToParticles.Count ? newLevel : FrenzylvlToParticles.Count;
            FrenzylvlToParticles[newLevel-1].Play();
        }

        private void TurnOffParticles()
        {
            foreach (var particle in FrenzylvlToParticles)
            {
                particle.Stop();
            }
        }
    }
}
