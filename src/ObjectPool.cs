/*
 * Pools GameObjects by resource path. InstancePrefab reuses a parked instance when one exists;
 * otherwise it creates one through GUtil and tags it with a PoolItem that records the path.
 * DestoryObject parks PoolItem objects inactive, far away and under a shared container, and
 * destroys anything else. The public Update runs delayed destroys once they are due and sends
 * Start to reused objects, since Unity calls Start only once per component. Sprites loaded from
 * Resources are cached separately by path.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marks an instance as pooled; path is the key it returns to on DestoryObject.
/// </summary>
public class PoolItem : MonoBehaviour {
	public string path;
}

class PoolDelayDestoryInfo {
	public GameObject obj;
	public float time;
}

public class ObjectPool : Singleton<ObjectPool> {

	Dictionary<string, Sprite> cacheSprite = new Dictionary<string, Sprite>();

	/// <summary>
	/// The result is cached even when Resources.Load finds nothing, so a missing path keeps
	/// returning null without trying to load again.
	/// </summary>
	public Sprite GetSprite(string path) {
		if (cacheSprite.ContainsKey(path))
			return cacheSprite[path];
		tempSprite = Resources.Load<Sprite>(path);
		cacheSprite.Add(path, tempSprite);
		return tempSprite;
	}

	Dictionary<string, List<GameObject>> cache = new Dictionary<string, List<GameObject>>();
	GameObject tempObj;
	/// <summary>
	/// Parking spot for pooled objects, and the spawn position used by the one-argument
	/// InstancePrefab.
	/// </summary>
	Vector3 farPos = new Vector3(9000, 9000, 9000);
	GameObject _cotainer;
	PoolItem tempItem;
	PoolDelayDestoryInfo tempInfo;
	Sprite tempSprite;

	/// <summary>
	/// Drops only the references. Parked objects and the old container stay in the scene, and the
	/// next read of Cotainer creates a new container.
	/// </summary>
	public void Clear() {
		cache.Clear();
		_cotainer = null;
		delectList.Clear();
		delayList.Clear();
	}

	public GameObject InstancePrefab(string path, Vector3 position, Quaternion rot) {

		bool IsCache = cache.ContainsKey(path);
		bool isCacheCount = false;
		if (IsCache) {
			isCacheCount = cache[path].Count > 0;
		}

		if (isCacheCount) {
			// Takes the oldest parked instance. If it was destroyed meanwhile, Unity's null check
			// catches it and a fresh instance replaces it; the dead entry is still removed below.
			tempObj = cache[path][0];
			if (tempObj == null) {
				tempObj = GUtil.InstancePrefab(path, position, rot);
				tempObj.AddComponent<PoolItem>().path=path;
			}
			cache[path].RemoveAt(0);
			tempObj.transform.SetParent(null);
			tempObj.transform.position = position;
			tempObj.transform.rotation = rot;
			tempObj.SetActive(true);
			// A reused object is queued so the next Update broadcasts Start to it; freshly created
			// objects get Start from Unity instead.
			NotifyStartList.Add(tempObj);
		} else {
			tempObj = GUtil.InstancePrefab(path, position, rot);
			tempObj.AddComponent<PoolItem>().path=path;
		}

		return tempObj;
	}

	public GameObject InstancePrefab(string path, Vector3 position) {
		return InstancePrefab(path, position, Quaternion.identity);
	}

	public GameObject InstancePrefab(string path) {
		return InstancePrefab(path, farPos, Quaternion.identity);
	}

	public GameObject Cotainer {
		get {
			if (_cotainer == null) {
				_cotainer = new GameObject("Cotainer");
			}
			return _cotainer;
		}
	}

	List<PoolDelayDestoryInfo> delectList = new List<PoolDelayDestoryInfo>();

	List<PoolDelayDestoryInfo> delayList = new List<PoolDelayDestoryInfo>();

	public List<GameObject> NotifyStartList = new List<GameObject>();

	public void Update() {
		
		if (delayList.Count > 0) {
			delectList.Clear();
			for (int i = 0; i < delayList.Count; i++) {
				// The test is strictly greater than, so even a zero delay fires on a later frame
				// rather than the frame it was requested.
				if (Time.time > delayList[i].time) {
					DestoryObject(delayList[i].obj);
					delectList.Add(delayList[i]);
				}
			}

			// Fired entries are removed after the scan so the first loop never edits the list it
			// is walking.
			for (int i = 0; i < delectList.Count; i++) {
				delayList.Remove(delectList[i]);
			}
			delectList.Clear();
		}

		if (NotifyStartList != null) {
			for (int i = 0; i < NotifyStartList.Count; i++) {
				if (NotifyStartList[i] != null) {
					NotifyStartList[i].BroadcastMessage("Start", SendMessageOptions.DontRequireReceiver);
				}
			}
			NotifyStartList.Clear();
		}

	}

	public void DestoryObject(GameObject obj) {
		if (obj == null)
			return;

		tempItem = obj.GetComponent<PoolItem>();
		if (tempItem != null) {
			// OnDestroy is sent by hand so components can reset, because a parked object is never
			// really destroyed.
			obj.SendMessage("OnDestroy", SendMessageOptions.DontRequireReceiver);
			obj.SetActive(false);
			obj.transform.position = farPos;
			if (!cache.ContainsKey(tempItem.path))
				cache.Add(tempItem.path, new List<GameObject>());
			cache[tempItem.path].Add(obj);
			// Parenting under the container happens after deactivation and moving, so the object
			// is already hidden when it changes hierarchy.
			obj.transform.SetParent(Cotainer.transform);
		} else {
			GameObject.Destroy(obj);
		}
	}

	/// <summary>
	/// No null check here; a null or already-destroyed object is ignored when the delay expires,
	/// because DestoryObject returns on null.
	/// </summary>
	public void DestoryObject(GameObject obj, float time) {
		tempInfo = new PoolDelayDestoryInfo();
		tempInfo.obj = obj;
		tempInfo.time = Time.time + time;
		delayList.Add(tempInfo);
	}

}
