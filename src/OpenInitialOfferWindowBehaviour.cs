/*
 * Wires its Button to show the linked reminder's last offer again, and throws at injection when no
 * reminder is assigned.
 */
using System;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex.InitialOffer;

namespace Zalvevex
{
  [RequireComponent(typeof(Button))]
  public class OpenInitialOfferWindowBehaviour : MonoBehaviour
  {
    public InitialOfferReminderBehaviour _offer;

    [Inject]
    private void Init()
    {
      if (_offer == null)
      {
        throw new Exception("OpenInitialOfferButton - Missing Window Reference!");
      }

      GetComponent<Button>().onClick.AddListener(_offer.Show);
    }
  }
}
