/*
 * Meta component holding an integer value and an isQuest flag.
 */
using Entitas;

namespace Zalvevex.Ads
{
    [Meta]
    public class DoubleAdSCRewardComponent : IComponent
    {
        public bool isQuest;
        public int value;
    }
}
