/*
 * Shows a countdown to TimePoint in a TextMeshPro label, using up to _significantDigits time units
 * starting from the first non-zero one. Set stores the target and draws once. On repeats
 * UpdateField every _updateRate seconds through InvokeRepeating. When UnbiasedTime reaches the
 * target, UpdateCouter calls Off, which stops the repeat and clears the label, and then fires
 * finished. Prefix and suffix are treated as LocalizationService keys unless _useLocalization is
 * off.
 */
using System;
using System.Text;
using UnityEngine;
using TMPro;
using Zenject;

namespace Zalvevex.Common.GUI
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class Counter : BaseInitializable
	{
		[ SerializeField ] protected string _daysFormat = "{0}d";
		[ SerializeField ] protected string _hoursFormat = "{0}h";
		[ SerializeField ] protected string _minutesFormat = "{0}m";
		[ SerializeField ] protected string _secondsFormat = "{0:00}s";
		[ SerializeField ] protected string _millisecondsFormat = string.Empty;
		[ SerializeField ] protected float _updateRate = 1.0f;
		[ SerializeField ] protected int _significantDigits = 2;
		[ SerializeField ] protected bool _useLocalization = true;

		[ SerializeField ] protected string _prefix;
		[ SerializeField ] protected string _suffix;

		public Action finished;

		public DateTime TimePoint { get; private set; }
		public bool IsRunning { get; private set; }

		private TextMeshProUGUI _counterLabel;

		[ Inject ] private readonly LocalizationService _service;

		public override void Init()
		{
			if (_counterLabel == null)
			{
				_counterLabel = gameObject.GetComponent<TextMeshProUGUI>();
			}

			HideCounterLabel();
		}

		private void HideCounterLabel()
		{
			if (_counterLabel != null)
			{
				_counterLabel.SetText(string.Empty);
			}
		}

		/// <summary>
		/// This argument-free overload is what the repeat started in On calls by name. It never
		/// forces an update, so an inactive counter keeps ticking without redrawing.
		/// </summary>
		private void UpdateField()
		{
			UpdateField(false);
		}

		public void UpdateField(bool forceUpdate = false)
		{
			// The countdown is evaluated before the active check, so expiry still stops the
			// counter and fires finished while the object is hidden. A zero span builds an empty
			// timer string, because every unit is zero and the default milliseconds format is
			// empty, so only the affixes are drawn.
			TimeSpan timeSpan = UpdateCouter();
			if (!forceUpdate && !gameObject.activeInHierarchy) return;

			string timerStr = BuildString(timeSpan);

			if (_useLocalization)
			{
				_counterLabel.SetText($"{_service.GetLocalizedText(_prefix)} {timerStr}{_service.GetLocalizedText(_suffix)}");
			}
			else
			{
				_counterLabel.SetText($"{_prefix} {timerStr}{_suffix}");
			}
		}

		public void Set(DateTime point, bool turnOn = false)
		{
			// Init makes sure the label reference exists even when Set runs before initialization.
			// Init also clears the label, which the forced UpdateField then redraws even if the
			// object is inactive.
			Init();
			TimePoint = point;
			UpdateField(true);
			if (turnOn)
			{
				On();
			}
		}

		/// <summary>
		/// A null argument leaves that affix unchanged, while an empty string clears it. The change
		/// shows on the next UpdateField.
		/// </summary>
		public void OverrideAffixes(string prefix, string suffix = null)
        {
            if (prefix != null)
            {
                _prefix = prefix;    
            }
            if (suffix != null)
            {
                _suffix = suffix;
            }
        }

		public void On(Action finished = null)
		{
			this.finished = finished;
			IsRunning = true;
			// The first tick comes after _updateRate seconds rather than immediately; Set's forced
			// update provides the initial text.
			InvokeRepeating("UpdateField", _updateRate, _updateRate);
		}

		public void Off()
		{
			IsRunning = false;
			CancelInvoke("UpdateField");
			HideCounterLabel();
		}

		public virtual TimeSpan UpdateCouter()
		{
			if ((TimePoint - UnbiasedTime.Instance.Now()).TotalSeconds <= 0f)
			{
				Off();
				finished?.Invoke();
				return new TimeSpan();
			}

			return TimePoint - UnbiasedTime.Instance.Now();
		}

		/// <summary>
		/// Example with _significantDigits 2: 1 day 5 h 3 m gives "1d5h", and 0 d 0 h 4 m 7 s gives
		/// "4m07s". A unit after a written unit is printed even when it is zero, as in "1d0h". The
		/// milliseconds format is appended only when fewer than _significantDigits units were
		/// written, for example after "09s" alone.
		/// </summary>
		private string BuildString(TimeSpan newTime)
		{
			int size = 0;
			StringBuilder builder = new StringBuilder();

			if (newTime.Days > 0)
			{
				builder.Append(string.Format(_daysFormat, newTime.Days));
				size++;
			}

			if (size < _significantDigits)
			{
				if (size > 0 || newTime.Hours > 0)
				{
					builder.Append(string.Format(_hoursFormat, newTime.Hours));
					size++;
				}
			}

			if (size < _significantDigits)
			{
				if (size > 0 || newTime.Minutes > 0)
				{
					builder.Append(string.Format(_minutesFormat, newTime.Minutes));
					size++;
				}
			}

			if (size < _significantDigits)
			{
				if (size > 0 || newTime.Seconds > 0)
				{
					builder.Append(string.Format(_secondsFormat, newTime.Seconds));
					size++;
				}
			}

			if (size < _significantDigits)
			{
				builder.Append(string.Format(_millisecondsFormat, newTime.Milliseconds));
			}

			return builder.ToString();
		}
	}
}
