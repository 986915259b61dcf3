/*
 * Keeps UI state in step with the offer popup window. While the window is open, another window is
 * closed if one is set, the Ui InitialOfferPopupOpen flag is set and the top bar is hidden.
 * Closing the window reverses all three.
 */
using System.Runtime.CompilerServices;
using Zalvevex;
using Zalvevex.Common.GUI;
using Zalvevex.TopBar;
using TMPro;
using UnityEngine;
using Zenject;

public class InitialOfferPopupBehaviour : MonoBehaviour
{
  [Inject] private readonly Contexts _contexts;
  [Inject] private readonly TopBarService _topBarService;
  private Window _window;

  public Window toClose;

  private void Awake()
  {
    _window = GetComponent<Window>();
    _window.Opened.Add(OnWindowOpened);
    _window.Closed.Add(OnWindowClosed);
  }

  private void OnWindowOpened()
  {
    if (toClose != null)
    {
      toClose.Close();
    }

    _contexts.ui.isInitialOfferPopupOpen = true;
    _topBarService.HideTopBar();
  }

  private void OnWindowClosed()
  {
    if (toClose != null)
    {
      toClose.Open();
    }

    _contexts.ui.isInitialOfferPopupOpen = false;
    _topBarService.ShowTopBar();
  }
}
