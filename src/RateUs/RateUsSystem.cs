/*
 * Groups the rate prompt systems: loaders for the stored rated flag and last-shown date, the
 * system that shows the prompt, and the systems that write changes back.
 */
using Entitas;

namespace Zalvevex.RateUs
{
    public class RateUsSystem : InjectableFeature
    {
        public RateUsSystem(Contexts contexts) 
        {
            Add(new InitHasRatedUsSystem(contexts));
			Add(new InitLastRateUsShownDateSystem(contexts));
			Add(new ShowRateUsSystem(contexts));
			
            Add(new SaveHasRatedUsSystem(contexts));
            Add(new SaveLastRateUsShownDateSystem(contexts));
        }
    }
}
