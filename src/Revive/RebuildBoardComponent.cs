/*
 * Core flag component, with no data, for rebuilding the board.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Revive
{
	[Core]
	public class RebuildBoardComponent : IComponent{ }
}
