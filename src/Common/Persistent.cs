/*
 * Keeps one Persistent object across scene loads. The search includes this object itself, so any
 * count above one means another copy exists, and this one is deactivated and destroyed.
 */
using UnityEngine;

namespace Zalvevex.Common
{
	public class Persistent : MonoBehaviour
	{
		private void Awake()
		{
			if ( FindObjectsOfType<Persistent>().Length > 1 )
			{
				gameObject.SetActive( false );
				Destroy( gameObject );
			}
			else
			{
				DontDestroyOnLoad( gameObject );
			}
		}
	}
}
