/*
 * Declares a single modal window opened with parameters and closed on request.
 */
namespace Zalvevex.Common.GUI
{
	public interface IModalWindow
	{
		void Open(ModalWindowParams settings);
		void Close();
	}
}
