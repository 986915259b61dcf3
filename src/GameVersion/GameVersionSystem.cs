namespace Zalvevex.GameVersion {
    public class GameVersionSystem : InjectableFeature {

        public GameVersionSystem(Contexts contexts) {
            Add(new InitIsVersionSupportedSystem(contexts));
        }
    }
}
