/*
 * Cloud file provider whose IsDownloaded always reports false and whose Save and Load have empty
 * bodies, so they raise no events.
 */
using System;
using UnityEngine;

namespace Zalvevex.Common
{
    public class IosCloudFileProvider : ICloudFileProvider
    {
        private float _startTime;
        private float _timeout;
        private bool _isTimeout;
        private bool _isNewFile;
        /// <summary>
        /// Empty default handlers let these events be raised without a null check.
        /// </summary>
        public event Action OnCloudSaved = () => { };
        public event Action<string> OnCloudLoaded = (a) => { };
        public bool IsTimeout()
        {
            return _isTimeout;
        }

        public bool IsDownloaded()
        {
            return false;
        }

        public void Save(string contents)
        {

        }

        public void Load()
        {
        }
    }
}
