namespace Zalvevex.TopBar
{
    /// <summary>
    /// Shows and hides the top bar and its shop button. The wanted state is kept here, so calls
    /// made before the TopBar view is injected still apply once it registers.
    /// </summary>
    public class TopBarService
    {
        private TopBar _view;
        private bool _isVisible = true;
        private bool _isShopButtonVisible = true;

        public void ShowTopBar()
        {
            _isVisible = true;
            Apply();
        }

        public void HideTopBar()
        {
            _isVisible = false;
            Apply();
        }

        public void SetShopButtonVisibility(bool isVisible)
        {
            _isShopButtonVisible = isVisible;
            Apply();
        }

        internal void SetView(TopBar view)
        {
            _view = view;
            Apply();
        }

        private void Apply()
        {
            if (_view != null)
            {
                _view.Apply(_isVisible, _isShopButtonVisible);
            }
        }
    }
}
