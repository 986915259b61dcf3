/*
 * Keeps a random Perlin seed in the meta context. The seed is set at initialisation and replaced
 * each time the game enters PreGameplay.
 */
using System;
using Zalvevex.Board;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Board



{
	public class PerlinSystem : InjectableFeature
	{
		public PerlinSystem(Contexts contexts)
		{
			Add(new SetPerlinSeedSystem(contexts));
		}
	}

	[Meta, Unique]
	public class PerlinSeedComponent : IComponent
	{
		public Vector2 value;
	}

	public class SetPerlinSeedSystem : EnterGameStateSystem, IInitializeSystem
	{
		public SetPerlinSeedSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			// Set is used once at startup because the unique component does not exist yet. Later
			// entries into PreGameplay use Replace.
			_contexts.meta.SetPerlinSeed(GetSeed());
		}

		protected override void OnEnter(GameState previous)
		{
			_contexts.meta.ReplacePerlinSeed(GetSeed());
		}

		private Vector2 GetSeed()
		{
			return new Vector2(UnityEngine.Random.Range(-100f, 100f), UnityEngine.Random.Range(-100f, 100f));
		}
	}
}
