/*
 * Unique flag component in the Requests context that marks a pending move.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameInput
{
  [Requests, Unique]
  public class MoveRequestComponent : Entitas.IComponent
  {
  }
}
