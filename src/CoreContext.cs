/*
 * Manages components that the Core context keeps at most once. Each one is found through a group
 * of the entities that carry it. Tag components use a bool property that creates or destroys the
 * entity holding the tag. Value components use Set, Replace and Remove methods. Set throws if the
 * entity already exists, Replace falls back to Set when it does not, and the value getters and
 * Remove need the entity to exist.
 */
using Entitas;

public sealed class CoreContext : Entitas.Context<CoreEntity>
{
	/// <summary>
	/// Passes 95 as the total component count and 0 as the first creation index. The factory gives
	/// each entity Entitas's unsafe reference counter, which counts retains without tracking
	/// owners.
	/// </summary>
	public CoreContext()
		: base(95, 0, new ContextInfo("Core", CoreComponentsLookup.componentNames, CoreComponentsLookup.componentTypes), (IEntity entity) =>
		{
			return new UnsafeAERC();
		})
	{
	}

	/// <summary>
	/// GetSingleEntity returns null for an empty group and throws if more than one entity matches.
	/// </summary>
	public CoreEntity cameraTargetEntity { get { return GetGroup(CoreMatcher.CameraTarget).GetSingleEntity(); } }
	public bool isCameraTarget {
		get { return cameraTargetEntity != null; }
		set {
			var entity = cameraTargetEntity;
			// Acts only when the requested state differs from the current one. Setting true twice
			// creates one entity, and setting false with none present does nothing.
			if (value != (entity != null)) {
				if (value) {
					CreateEntity().isCameraTarget = true;
				} else {
					// Destroys the whole entity, not just the tag, so any other components added
					// to it are lost too.
					entity.Destroy();
				}
			}
		}
	}

	public CoreEntity frenzyLevelEntity { get { return GetGroup(CoreMatcher.FrenzyLevel).GetSingleEntity(); } }
	/// <summary>
	/// Reads the entity directly, so check hasFrenzyLevel first; with no entity this throws.
	/// </summary>
	public Zalvevex.GameInput.FrenzyLevelComponent frenzyLevel { get { return frenzyLevelEntity.frenzyLevel; } }
	public bool hasFrenzyLevel { get { return frenzyLevelEntity != null; } }

	public CoreEntity SetFrenzyLevel(int newValue) {
		if (hasFrenzyLevel) {
			throw new Entitas.EntitasException("Could not set FrenzyLevel!\n" + this + " already has an entity with Zalvevex.GameInput.FrenzyLevelComponent!",
				"You should check if the context already has a frenzyLevelEntity before setting it or use context.ReplaceFrenzyLevel().");
		}
		var entity = CreateEntity();
		entity.AddFrenzyLevel(newValue);
		return entity;
	}

	public void ReplaceFrenzyLevel(int newValue) {
		var entity = frenzyLevelEntity;
		if (entity == null) {
			// For example, a first call with 3 creates a new entity holding 3, and a later call
			// with 5 replaces the value on that same entity.
			entity = SetFrenzyLevel(newValue);
		} else {
			entity.ReplaceFrenzyLevel(newValue);
		}
	}

	public void RemoveFrenzyLevel() {
		// Needs an existing entity; with none, Destroy is called on null.
		frenzyLevelEntity.Destroy();
	}

	public CoreEntity immortalityActiveEntity { get { return GetGroup(CoreMatcher.ImmortalityActive).GetSingleEntity(); } }
	public bool isImmortalityActive {
		get { return immortalityActiveEntity != null; }
		set {
			var entity = immortalityActiveEntity;
			if (value != (entity != null)) {
				if (value) {
					CreateEntity().isImmortalityActive = true;
				} else {
					entity.Destroy();
				}
			}
		}
	}

	public CoreEntity invincibilityActiveEntity { get { return GetGroup(CoreMatcher.InvincibilityActive).GetSingleEntity(); } }
	public bool isInvincibilityActive {
		get { return invincibilityActiveEntity != null; }
		set {
			var entity = invincibilityActiveEntity;
			if (value != (entity != null)) {
				if (value) {
					CreateEntity().isInvincibilityActive = true;
				} else {
					entity.Destroy();
				}
			}
		}
	}

	public CoreEntity invincibilityViewEntity { get { return GetGroup(CoreMatcher.InvincibilityView).GetSingleEntity(); } }
	public Zalvevex.Effect.Invincibility.InvincibilityViewComponent invincibilityView { get { return invincibilityViewEntity.invincibilityView; } }
	public bool hasInvincibilityView { get { return invincibilityViewEntity != null; } }

	public CoreEntity SetInvincibilityView(Zalvevex.Effect.Invincibility.IInvincibilityView newInstance) {
		if (hasInvincibilityView) {
			throw new Entitas.EntitasException("Could not set InvincibilityView!\n" + this + " already has an entity with Zalvevex.Effect.Invincibility.InvincibilityViewComponent!",
				"You should check if the context already has a invincibilityViewEntity before setting it or use context.ReplaceInvincibilityView().");
		}
		var entity = CreateEntity();
		entity.AddInvincibilityView(newInstance);
		return entity;
	}

	public void ReplaceInvincibilityView(Zalvevex.Effect.Invincibility.IInvincibilityView newInstance) {
		var entity = invincibilityViewEntity;
		if (entity == null) {
			// Same fallback as ReplaceFrenzyLevel: the first call creates the entity, and later
			// calls swap the view instance on it.
			entity = SetInvincibilityView(newInstance);
		} else {
			entity.ReplaceInvincibilityView(newInstance);
		}
	}

	public void RemoveInvincibilityView() {
		// Removes the view by destroying its whole entity, so an entity must exist.
		invincibilityViewEntity.Destroy();
	}

	public CoreEntity playerEntity { get { return GetGroup(CoreMatcher.Player).GetSingleEntity(); } }
	public bool isPlayer {
		get { return playerEntity != null; }
		set {
			var entity = playerEntity;
			if (value != (entity != null)) {
				if (value) {
					CreateEntity().isPlayer = true;
				} else {
					entity.Destroy();
				}
			}
		}
	}

	public CoreEntity roundPausedEntity { get { return GetGroup(CoreMatcher.RoundPaused).GetSingleEntity(); } }
	public bool isRoundPaused {
		get { return roundPausedEntity != null; }
		set {
			var entity = roundPausedEntity;
			if (value != (entity != null)) {
				// Pausing creates a tag-only entity, and unpausing destroys that entity.
				if (value) {
					CreateEntity().isRoundPaused = true;
				} else {
					entity.Destroy();
				}
			}
		}
	}
}
