/*
 * Flag component in the Core context marking input as blocked.
 */
using UnityEngine;

namespace Zalvevex
{
  [Core]
  public class InputBlockedComponent : Entitas.IComponent
  {
  }
}
