/*
 * Feature that runs InitUserSystem to set up the user id.
 */
using Entitas;
using Zalvevex.User;

namespace Zalvevex
{
    public class UserSystem : InjectableFeature
    {
        public UserSystem(Contexts contexts)
            : base(nameof(UserSystem))
        {
            Add(new InitUserSystem(contexts));
        }
    }
}
