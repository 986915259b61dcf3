/*
 * Base class for list rows that hold one data item of type T. SetData reparents a row only when
 * its parent differs and then stores the data, while UpdateData replaces the data without touching
 * the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Common.GUI
{
	public abstract class ScrolledListElement<T> : MonoBehaviour
	{
		public T DataCache
		{
			get { return _dataCache; }
			protected set { _dataCache = value; }
		}

		private T _dataCache;

		protected Transform _transform;

		/// <summary>
		/// Zenject calls this on injection to cache the transform, and SetData relies on that
		/// cache, so injection must happen first.
		/// </summary>
		[ Inject ]
		protected void Init()
		{
			_transform = transform;
		}

		public virtual void SetData(T data, Transform parentTransform)
		{
			if (_transform.parent != parentTransform)
			{
				_transform.SetParent(parentTransform, false);
			}

			DataCache = data;
		}

		public virtual void UpdateData(T data)
		{
			DataCache = data;
		}

		public virtual void Click()
		{

		}
	}
}
