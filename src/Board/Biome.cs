/*
 * Asset describing one biome: the tiles, enemies, tilesets and pickups it offers, its sounds, and
 * an enemy spawn chance that defaults to one half.
 */
using System.Collections.Generic;
using Zalvevex.Combat;
using Zalvevex.Effect.Pickup;
using UnityEngine;

namespace Zalvevex.Board
{
	[CreateAssetMenu(menuName = "Tiles/Biome")]
	public class Biome : ScriptableObject
	{
		public string biomeName;
		public List<Tile> tiles;
		public List<Zalvevex.Combat.Enemy> enemies;
		public List<Tileset> tilesets;
		public List<Pickup> pickups;
		public BiomeSounds Sounds;
		public float enemySpawnChance = 0.5f;
	}
}
