/*
 * Tracks whether this device owns the cloud save by comparing the stored device id with
 * SystemInfo.deviceUniqueIdentifier. The flag for finished sync is kept in the injected storage
 * service. The synced state is shared through static fields. Instance must exist for any member
 * that touches _storageService.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;

namespace Zalvevex.Common
{
	public class CloudSaveManager : Manager<CloudSaveManager>
	{
		public const string SyncDeviceKey = "tbs.cloud.syncedDevice";
		public const string SyncCompleted = "tbs.cloud.syncCompleted";
		public const string CloudSaveVersion = "tbs.cloud.cloudVersion";
		public const string LocalSaveVersion = "tbs.cloud.localVersion";
		protected static bool _isDeviceSynced = false;
		protected static bool _cloudUpToDate = false;
		protected static int _localVersion;
		protected static int _cloudVersion;

		public ICloudFileProvider cloudProvider;

		/// <summary>
		/// The events start with an empty handler, so invoking them with no subscribers does not
		/// throw.
		/// </summary>
		public static event Action Synced = () => { };
		public static event Action SyncedFromCloud = () => { };

		[Zenject.Inject]
		private IStorageService _storageService;

		public static bool IsDeviceSynced
		{
			get
			{
				return _isDeviceSynced;
			}
		}

        public static bool IsSyncCompleted
        {
            get
            {
                // A missing key reads as false.
                return Instance._storageService.GetBool(SyncCompleted, false);
            }
        }

		public static bool CloudUpToDate
		{
			get
			{
				return _cloudUpToDate;
			}
		}

		public static ICloudFileProvider Provider
		{
			get
			{
				// Each access builds a new provider object.
				return new GoogleCloudFileProvider();
			}
		}

		/// <summary>
		/// Records this device's id as the synced device and raises Synced. It raises
		/// SyncedFromCloud only when asked to.
		/// </summary>
		public static void SyncThisDevice( bool syncedFromCloud = false )
		{
			string deviceId = SystemInfo.deviceUniqueIdentifier;
			Instance._storageService.SetString( SyncDeviceKey, deviceId );
			_isDeviceSynced = true;
			Synced();
			if ( syncedFromCloud )
			{
				SyncedFromCloud();
			}
		}

		public static void SetSyncCompleted()
		{
			Instance._storageService.SetBool( SyncCompleted, true );
			Instance._storageService.SetDontSync( SyncCompleted );
		}

		/// <summary>
		/// Does nothing unless the completion flag has been stored and is true. It then compares
		/// the device id in the given cloud data with this device's id. If the cloud data has no
		/// device id, it claims the save for this device.
		/// </summary>
		public static void CheckAndSyncDevice( Dictionary<string, object> dict )
		{
			string deviceId = string.Empty;
            if (Instance._storageService.HasKey(SyncCompleted) )
            {
                if( !IsSyncCompleted)
                {
                    return;
                }
            }
            else
            {
                    return;
            }
			deviceId = SystemInfo.deviceUniqueIdentifier;
			if ( dict.ContainsKey( SyncDeviceKey ) )
			{
				string cloudDevuceId = ( string )dict[SyncDeviceKey];
				// A different id clears the synced flag; no event is raised on this path.
				_isDeviceSynced = ( deviceId == cloudDevuceId );
			}
			else
			{
				SyncThisDevice( false );
			}
		}
	}
}
