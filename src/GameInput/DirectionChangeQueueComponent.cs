/*
 * Unique Requests-context component holding an ordered linked list of direction vectors that are
 * waiting to be used.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.GameInput
{
  [Requests, Unique]
  public class DirectionChangeQueueComponent : Entitas.IComponent
  {
    public LinkedList<Vector3> value;
  }
}
