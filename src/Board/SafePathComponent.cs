/*
 * Flag components in the tiles context that mark tiles as accessible or as on a valid path.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
	[Tiles]
	public class AccesibleComponent : IComponent
	{
	}
	[Tiles]
	public class ValidPathComponent : IComponent
	{
	}
}
