/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	public class ScrolledPanel : MonoBehaviour
	{
		
	}		
}
