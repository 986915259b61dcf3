/*
 * Fills the offer window's item area with the skin's localized name. It also ties a model
 * render-texture camera to the parent Window, turning the camera on when the window opens and off
 * when it closes.
 */
using Zalvevex.Common.GUI;
using Zalvevex.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
  public class InitialOfferItemsBehaviour : MonoBehaviour
  {
    public TextMeshProUGUI skinName;
    public RawImage skinImage;
    [Inject] private readonly SkinsService _skinsService;
    [Inject] private readonly ModelRenderTextureMaker _modelRenderTextureMaker;
    
    private RenderTexture _renderTexture;
    private Window _parentWindow;
    
    private void Awake()
    {
      // This needs a Window on this object or a parent, and the handlers are added only once, in
      // Awake.
      _parentWindow = GetComponentInParent<Window>();
      _parentWindow.Opened.Add(OnParentWindowOpened);
      _parentWindow.Closed.Add(OnParentWindowClosed);
    }

    private void OnParentWindowClosed()
    {
      SetRenderTextureCamerasActive(false);
    }

    private void OnParentWindowOpened()
    {
      SetRenderTextureCamerasActive(true);
    }

    private void SetRenderTextureCamerasActive(bool active)
    {
      // Without a render texture there is no camera to switch.
      if (_renderTexture != null)
      {
        _modelRenderTextureMaker.SetCameraActive(active, _renderTexture);
      }
    }
    
    public void SetItems(SkinItem skinItem)
    {
      // A null skin item leaves the label unchanged, which happens when the offer bundle holds no
      // skin.
      if (skinItem != null)
      {
        var skin = skinItem.skin;
        skinName.SetText(_skinsService.GetLocalizedSkinName(skin));
      }
    }
  }
}
