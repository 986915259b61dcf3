/*
 * Runs the startup migration steps in order: detect a first session, run migrations, then record
 * the current version.
 */
namespace Zalvevex.Migration {
    public class MigrationSystem : InjectableFeature {

        public MigrationSystem(Contexts contexts) {
            Add(new CheckFirstSessionSystem(contexts));
            Add(new RunMigrationsSystem(contexts));
            Add(new UpdateVersionSystem());
        }
    }
}
