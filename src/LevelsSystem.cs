/*
 * Loads the saved level first; the reactive systems after it derive the config, notify level
 * listeners and apply pending recolors.
 */
using Zalvevex.Player;

namespace Zalvevex {
	public class LevelsSystem : InjectableFeature {
		public LevelsSystem(Contexts contexts) {
			Add(new InitLevelSystem(contexts));
			
			Add(new SetNewLevelSystem(contexts));
			Add(new SetNewLevelConfigSystem(contexts));
			Add(new NotifyLevelChangedListeners(contexts));

			Add(new ConsumeChangeColorsRequestSystem(contexts));
		}
	}
}
