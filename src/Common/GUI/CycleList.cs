/*
 * Abstract selector that steps through a list with next and previous buttons, either wrapping at
 * the ends or stopping there depending on _looping. LoadView copies the elements and selects index
 * 0. Changes are reported through OnSelectionChanged, which subclasses can override and which by
 * default writes GetLabel of the new element to the optional label. Init wires the buttons only
 * once, guarded by _initialized.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Common.GUI
{
	public abstract class CycleList<TDataType> : BaseInitializable
	{
		[ SerializeField ] protected Button _nextButton;
		[ SerializeField ] protected Button _prevButton;
		[ SerializeField ] protected TextMeshProUGUI _elementLabel;
		[ SerializeField ] protected bool _looping;

		protected bool _isScrollingRight;
		
		protected bool IsInitialized => _initialized;
		private bool _initialized;

		private List<TDataType> _elements;
		private int _selectedIdx;

		public override void Init()
		{
			if (_initialized) return;

			_nextButton.onClick.AddListener(Next);
			_prevButton.onClick.AddListener(Prev);
			_initialized = true;
		}

		public virtual void LoadView(IEnumerable<TDataType> elements)
		{
			Init();
			_elements = elements.ToList();
			// Resetting to -1 makes SetSelected(0) count as a change, so OnSelectionChanged fires
			// with default(TDataType) as the previous element.
			_selectedIdx = -1;
			SetSelected(0);
			if (_elementLabel != null)
			{
				_elementLabel.text = GetLabel(Selected);
			}
		}

		public void Next()
		{
			// Button presses are ignored while this component is disabled.
			if (!enabled) return;
			var prevIdx = _selectedIdx;
			_isScrollingRight = true;
			// Example with 3 elements at index 2: looping, Next goes to (2 + 1) % 3 = 0; not
			// looping, it stays at 2 and no change is reported.
			_selectedIdx = _looping ? (_selectedIdx + 1) % _elements.Count : Mathf.Min(_selectedIdx + 1, _elements.Count - 1);
			if (prevIdx != _selectedIdx)
			{
				OnSelectionChanged(_elements[prevIdx], Selected);
			}
		}

		public void Prev()
		{
			if (!enabled) return;
			var prevIdx = _selectedIdx;
			_isScrollingRight = false;
			// When looping, Prev from index 0 wraps to Count - 1; otherwise it stays at 0.
			_selectedIdx = _looping ? ((_selectedIdx > 0) ? _selectedIdx - 1 : (_elements.Count - 1)) : Mathf.Max(_selectedIdx - 1, 0);
			if (prevIdx != _selectedIdx)
			{
				OnSelectionChanged(_elements[prevIdx], Selected);
			}
		}

		public TDataType Selected => _elements[_selectedIdx];
		public List<TDataType> Elements => _elements;

		/// <summary>
		/// The index is clamped to the list bounds, and selecting the current index does nothing.
		/// With notify false, only the label is refreshed and OnSelectionChanged is skipped.
		/// </summary>
		public void SetSelected(int index, bool notify = true)
		{
			var clamped = Mathf.Clamp(index, 0, _elements.Count - 1);
			var prevIdx = _selectedIdx;
			if (clamped != _selectedIdx)
			{
				_selectedIdx = clamped;
				if (notify)
				{
					OnSelectionChanged(prevIdx >= 0 ? _elements[prevIdx] : default(TDataType), Selected);
				}
				else if (_elementLabel != null)
				{
					_elementLabel.text = GetLabel(Selected);
				}
			}
		}

		protected virtual string GetLabel(TDataType element)
		{
			return string.Empty;
		}

		protected virtual void OnSelectionChanged(TDataType prev, TDataType current)
		{
			if (_elementLabel != null)
			{
				_elementLabel.text = GetLabel(current);
			}
		}
	}
}
