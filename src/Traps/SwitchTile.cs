/*
 * Basic tile asset that, on creation, records itself as the entity's switch tile, exposing trapId.
 */
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Traps {
	[CreateAssetMenu(menuName = "Tiles/Switch Tile")]
	public class SwitchTile : BasicTile {
		public int trapId;

		public override void Create(TilesEntity entity) {
			base.Create(entity);
			entity.AddSwitchTile(this);
		}
	}
}
