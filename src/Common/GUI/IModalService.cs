/*
 * Opens modals from a parameter object or from header and content text, and closes either the
 * latest or all of them.
 */
namespace Zalvevex.Common.GUI
{
    public interface IModalService
    {
        void ShowModal(ModalWindowParams modalWindowParams);
        void ShowModal(string header, string content);
        void CloseAllModals();
        void CloseLastModal();
    }
}
