/*
 * Shows remaining time as "HH:MM" and counts it down once per minute using the Timer utility.
 * SetTime rounds the countdown up to whole minutes, displays that value, and schedules the first
 * decrement after the leftover seconds. Each updateTimerText then subtracts a minute and
 * reschedules itself 60 seconds later until it reaches zero. Disabling the object aborts the
 * pending task.
 */
using System;
using Zalvevex.Common.GUI;
using UnityEngine;
using TMPro;

namespace Zalvevex.Common
{
    public class StoperIndicator : MonoBehaviour
    {
        [SerializeField] protected TextMeshProUGUI _timerText;

        private Timer.Task _timerTask;
        private int _minutes;

        private void updateTimerText()
        {
            _minutes--;
            setTimerText(_minutes);
            if (_minutes > 0)
            {
                _timerTask = Timer.InvokeDelayed(60.0f, updateTimerText, true);
            }
        }

        private void setTimerText(int aMinutes)
        {
            // Example: 125 minutes gives 2 hours and 5 minutes, shown as "02:05". Hours of 100 or
            // more print all their digits.
            int hours = aMinutes / 60;
            aMinutes = aMinutes % 60;

            string timerText = string.Empty;

            if (hours < 10)
            {
                timerText += "0";
            }
            timerText += Convert.ToString(hours) + ":";

            if (aMinutes < 10)
            {
                timerText += "0";
            }
            timerText += Convert.ToString(aMinutes);

            _timerText.text = timerText;
        }

        public void SetTime(DateTime aTargetTime)
        {
            // The int cast truncates fractional seconds.
            SetTime((int)(aTargetTime - UnbiasedTime.Instance.Now()).TotalSeconds);
        }

        public void SetTime(int aCountdownInSeconds)
        {
            // Example: 125 seconds gives 125 / 60 + 1 = 3 minutes, shown as "00:03". The first
            // tick comes after 125 % 60 = 5 seconds, showing "00:02", then "00:01" at 65 s and
            // "00:00" at 125 s.
            _minutes = aCountdownInSeconds / 60 + 1;
            setTimerText(_minutes);
            aCountdownInSeconds = aCountdownInSeconds % 60;

            if (_timerTask != null)
            {
                _timerTask.Abort();
            }

            _timerTask = Timer.InvokeDelayed(aCountdownInSeconds, updateTimerText, true);
        }

        public void SetActive(bool aNewActive)
        {
            gameObject.SetActive(aNewActive);
        }

        private void OnDisable()
        {
            if (_timerTask != null)
            {
                _timerTask.Abort();
            }
        }
    }
}
