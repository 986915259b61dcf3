/*
 * Decides whether an update must be forced from two checks that a platform subclass supplies. Its
 * helpers compare dotted version strings, test a date against UnbiasedTime's current time and read
 * remote settings.
 */
using System;
using UnityEngine;

namespace Zalvevex.GameVersion {
    public abstract class GameVersionService {
        protected abstract bool IsCurrentVersionSupported();
        protected abstract bool IsForceUpdateDate();

        public bool ShouldForceUpdate() {
            // The date check is only evaluated when the version is unsupported, because &&
            // short-circuits.
            return !IsCurrentVersionSupported() && IsForceUpdateDate();
        }
        
        protected bool IsCurrentVersionSupported(string currentVersion, string lastSupportedVersion) {
            string[] current    = currentVersion.Split('.');
            string[] last       = lastSupportedVersion.Split('.');

            // Segments compare as integers from the left, and the first difference decides. 1.4.2
            // against 1.3.9 returns true at the second segment, and 1.2 against 1.2.0 returns
            // false on segment count. Any non-numeric part gives false, and equal versions fall
            // through to true.
            for(int i = 0; i < current.Length; ++i) {
                if(current.Length != last.Length) {
                    return false;
                }

                if(!int.TryParse(current[i], out int currentRemote)) {
                    return false;
                }

                if(!int.TryParse(last[i], out int lastRemote)) {
                    return false;
                }

                if (currentRemote < lastRemote) {
                    return false;
                }

                if (currentRemote > lastRemote) {
                    return true;
                }
            }

            return true;
        }

        protected bool IsAfterForceUpdateDate(string force) {
            DateTime now = UnbiasedTime.Instance.Now();
            DateTime date = new DateTime();

            try {
                date      = DateTime.Parse(force);
            }
            catch(Exception) {
                // A null or unparsable date counts as already reached.
                return true;
            }

            return DateTime.Compare(now, date) > 0;
        }

        /// <summary>
        /// Each Set helper passes the current value as the default, so a missing remote key leaves
        /// the value unchanged.
        /// </summary>
        protected void SetInt(ref int value, string key) {
            value = UnityEngine.RemoteSettings.GetInt(key, value);
        }

        protected void SetFloat(ref float value, string key) {
            value = UnityEngine.RemoteSettings.GetFloat(key, value);
        }

        protected void SetBool(ref bool value, string key) {
            value   = UnityEngine.RemoteSettings.GetBool(key, value);
        }

        protected void SetString(ref string value, string key) {
            value = UnityEngine.RemoteSettings.GetString(key, value);
        }
    }
}
