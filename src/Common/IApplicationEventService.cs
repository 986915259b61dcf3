/*
 * Exposes application quit and pause events, the pause event carrying a bool.
 */
namespace Zalvevex.Common
{
	public interface IApplicationEventService
	{
		BetterEvent ApplicationQuit{ get; }
		BetterEvent<bool> ApplicationPause{ get; }
	}
}
