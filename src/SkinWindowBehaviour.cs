/*
 * At Start, spawns one pooled copy of skinElementPrefab under this transform for each skin entity
 * from SkinsService. It then calls Init with that entity on every ISkinPreviewElement in the copy,
 * inactive ones included. OpenDetailsWindowBehaviour looks this component up on a parent and calls
 * ShowDetails for locked skins.
 */
using UnityEngine;

namespace Zalvevex
{
	public class SkinWindowBehaviour : MonoBehaviour
	{
		public GameObject skinElementPrefab;

		[Zenject.Inject]private readonly SkinsService _skinsService;
		[Zenject.Inject]private readonly Zalvevex.Common.ObjectPoolService _objectPoolService;
		private Transform _transformCache;
		public SkinDetailsWindowBehaviour skinDetailsWindow;

		private void Start()
		{
			// Cached before spawning because SpawnSkinObject parents each copy to it.
			_transformCache = transform;
			SpawnSkins();
		}

		public void ShowDetails(MetaEntity skinEntity)
		{
		}

		private void SpawnSkins()
		{
			var allSkins = _skinsService.GetSkinsGroup();

			foreach (var skinEntity in allSkins)
			{
				var skinObj = SpawnSkinObject();
				InitializeElement(skinObj, skinEntity);
			}
		}

		private void InitializeElement(GameObject skinObj, MetaEntity skinEntity)
		{
			var elements = skinObj.GetComponentsInChildren<ISkinPreviewElement>(true);
			foreach (var el in elements)
			{
				el.Init(skinEntity);
			}
		}

		private GameObject SpawnSkinObject()
		{
			var gObj = _objectPoolService.Create(skinElementPrefab);
			// false keeps the prefab's local layout instead of its world position; scale is then
			// forced back to one.
			gObj.transform.SetParent(_transformCache , false);
			gObj.transform.localScale = Vector3.one;

			return gObj;
		}
	}
}
