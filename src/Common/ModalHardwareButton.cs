/*
 * A HardwareButton subclass that adds nothing and so behaves exactly like its base.
 */
using UnityEngine;

namespace Zalvevex.Common
{
	public class ModalHardwareButton : HardwareButton
	{
	}
}
