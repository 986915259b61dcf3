/*
 * Player skin view that swaps skin instances through the object pool. ChangeSkin passes the
 * current instance to the pool's Destroy and creates the new prefab's instance. It seats the new
 * instance at the skinParent origin with identity rotation, stores it and raises SkinChanged. The
 * event starts with an empty handler, so invoking it needs no null check.
 */
using System;
using Entitas;
using JetBrains.Annotations;
using Zalvevex.Common;
using Zalvevex.Player;
using UnityEngine;
using Zenject;

namespace Zalvevex {
    public class SkinBehaviour : MonoBehaviour, ISkinView
    {
		public event Action<PlayerSkin, GameObject> SkinChanged = (a,b) => {};

		[Inject]
		private readonly ObjectPoolService _objectPool;
		
		public Transform skinParent;
		public GameObject currentSkin;
		
		public void ChangeSkin(PlayerSkin skin)
		{
			if (currentSkin != null)
			{
				_objectPool.Destroy(currentSkin);
			}

			var tempSkin = _objectPool.Create(skin.prefab);
			var renderers = tempSkin.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			tempSkin.transform.SetParent(skinParent, true);
			tempSkin.transform.localPosition = Vector3.zero;
			tempSkin.transform.localRotation = Quaternion.identity;
			
			currentSkin = tempSkin;
			SkinChanged.Invoke(skin, tempSkin);
		}

		public void UpdateView(PlayerSkin skin)
		{
		}

		public void Init(PlayerSkin config)
		{
		}
	}
}
