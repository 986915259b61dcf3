/*
 * Entitas component recording the placement a rewarded ad was watched for.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    public class RewardedAdWatchedComponent : IComponent
    {
        public string placement;
    }
}
