/*
 * Declares a listener notified, without arguments, through a single Moved call.
 */
using UnityEngine;

namespace Zalvevex{
	public interface IMoveInPlaceListener
	{
		void Moved();
	}
}
