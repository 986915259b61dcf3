/*
 * Groups the session systems: initializing the sessions count, saving the install date, then
 * incrementing and saving the count.
 */
namespace Zalvevex.Session
{
    public class SessionSystem : InjectableFeature
    {
        public SessionSystem(Contexts contexts)
        {
            Add(new InitSessionsCountSystem(contexts));
            Add(new SaveInstallationDateSystem(contexts));
            Add(new IncrementSessionsCountSystem(contexts));
            Add(new SaveSessionsCountSystem(contexts));
        }
    }
}
