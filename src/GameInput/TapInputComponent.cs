/*
 * Requests-context component carrying the direction vector of one tap input.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.GameInput
{
  [Requests]
  public class TapInputComponent : Entitas.IComponent
  {
    public Vector3 direction;
  }
}
