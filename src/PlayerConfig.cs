/*
 * Asset holding the PlayerParameters read by the player systems and PlayerService.
 */
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Player/Config")]
    public class PlayerConfig : ScriptableObject
    {
        public PlayerParameters parameters;
    }
}
