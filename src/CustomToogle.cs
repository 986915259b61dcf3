/*
 * Shows a two-state switch: a tick transform sits at one of two coordinates on a single local axis
 * while an on and an off background image swap visibility. Awake applies the serialized start
 * state at once, with no animation and no event. ChangeState flips the stored value and animates
 * in two legs. First the tick slides to 0 on the axis in 0.05 seconds. Then the completion handler
 * swaps the backgrounds, moves the tick to the target coordinate in 0.1 seconds and raises the
 * static OnValueChange event.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex
{
    public class CustomToogle:MonoBehaviour
    {
        /// <summary>
        /// Static, so every instance raises the same event and a listener gets only the new value,
        /// not which toggle changed; the empty default handler lets it be invoked without a null
        /// check.
        /// </summary>
        public static event Action<bool> OnValueChange = (bool a) => { };

        [SerializeField]
        protected bool _startEnabled;
        [SerializeField]
        protected Image _onBackground;
        [SerializeField]
        protected Image _offBackground;
        [SerializeField]
        protected Transform _tick;
        [SerializeField]
        protected ToggleAxis _axis;
        /// <summary>
        /// _onpos and _offpos are coordinates on the chosen axis only; the tick's other local
        /// coordinates keep whatever they were.
        /// </summary>
        [SerializeField]
        protected float _onpos;
        [SerializeField]
        protected float _offpos;

        protected bool _value;

        protected virtual void Awake()
        {
            _value = _startEnabled;
            UpdateToogle();
        }

        /// <summary>
        /// Snaps position and backgrounds straight to _value, with no tween and no event.
        /// </summary>
        protected virtual void UpdateToogle()
        {
            Vector3 newPos = _tick.localPosition;

            if (_value)
            {
                switch (_axis)
                {
                    case ToggleAxis.x:
                        newPos.x = _onpos;
                        break;
                    case ToggleAxis.y:
                        newPos.y = _onpos;
                        break;
                }
            }
            else
            {

                switch (_axis)
                {
                    case ToggleAxis.x:
                        newPos.x = _offpos;
                        break;
                    case ToggleAxis.y:
                        newPos.y = _offpos;
                        break;
                }
            }

            _onBackground.enabled = _value;
            _offBackground.enabled = !_value;

            _tick.localPosition = newPos;
        }

        /// <summary>
        /// Changes the _value of the toggle to the opposite
        /// </summary>
        public void ChangeState()
        {
            // The value flips at once, before any animation starts, so a second call during the
            // animation flips it back and starts another tween on the same tick.
            _value = !_value;
            this.Tween(_value);
        }

        protected void Tween(bool value)
        {
            float endPos;
            if (value)
            {
                endPos = _onpos;
            }
            else
            {
                endPos = _offpos;
            }


            switch (_axis)
            {
                case ToggleAxis.x:
                    // First leg goes to local 0 whatever the two coordinates are: with _offpos -20
                    // and _onpos 20, switching on moves the tick from -20 to 0, then to 20.
                    _tick.DOLocalMoveX(0f, 0.05f).SetEase(Ease.Linear).OnComplete(() => { this.OnComplete(value, endPos); }).Play();
                    break;
                case ToggleAxis.y:
                    _tick.DOLocalMoveY(0f, 0.05f).SetEase(Ease.Linear).OnComplete(() => { this.OnComplete(value, endPos); }).Play();
                    break;
            }



        }

        /// <summary>
        /// Second leg; the backgrounds change only here, so the old background stays visible for
        /// the first 0.05 seconds, and the event fires when this leg starts, not when the tick
        /// arrives.
        /// </summary>
        protected virtual void OnComplete(bool value, float endPos)
        {
            _onBackground.enabled = value;
            _offBackground.enabled = !value;
            switch (_axis)
            {
                case ToggleAxis.x:
                    _tick.DOLocalMoveX(endPos, 0.1f);
                    break;
                case ToggleAxis.y:
                    _tick.DOLocalMoveY(endPos, 0.1f);
                    break;
            }

            ValueChanged(_value);
        }

        /// <summary>
        /// Virtual so subclasses can react to a change or replace the static event call.
        /// </summary>
        protected virtual void ValueChanged(bool value)
        {
            OnValueChange(value);
        }
    }

}
