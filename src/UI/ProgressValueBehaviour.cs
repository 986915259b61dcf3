/*
 * After a delay, counts a label from a start integer to a target integer over duration seconds of
 * real time. A new Play cancels any count in progress.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class ProgressValueBehaviour : UIEffectBehaviour
    {
        public float delay;
        public float duration;

        private TextMeshProUGUI _valueLabel;

        public int DisplayedValue { set => _valueLabel.SetText("{0}", value); }

        private void Awake()
        {
            _valueLabel = GetComponent<TextMeshProUGUI>();
        }

        public void Play(int startValue, int targetValue)
        {
            StopAllCoroutines();
            StartCoroutine(ProgressValue(startValue, targetValue));
        }

        IEnumerator ProgressValue(int startValue, int endValue)
        {
            // The delay follows scaled game time, while the count itself uses real time.
            yield return new WaitForSeconds(delay);

            float startTime = Time.realtimeSinceStartup;

            do
            {
                float t = (Time.realtimeSinceStartup - startTime) / duration;

                // The value is floored. Counting from 0 to 10, halfway shows 5 and the last frames
                // show at most 9; the line after the loop sets the exact target.
                DisplayedValue = Mathf.FloorToInt(Mathf.Lerp(startValue, endValue, t));

                yield return null;
            }
            while (Time.realtimeSinceStartup < startTime + duration);

            DisplayedValue = endValue;
        }
    }
}
