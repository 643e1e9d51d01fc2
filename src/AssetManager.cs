/*
 * Loads assets from Resources through one static cache keyed by resource path, then clones them
 * and places the clones. A path is loaded from disk once; after that the stored object is reused.
 * The overloads differ only in how they place the clone: world position and rotation, a parent, or
 * a local reset. Release methods drop cache entries and then ask Unity to unload assets that
 * nothing references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetManager:MonoBehaviour
{

	#region 资源管理
	/// <summary>
	/// Shared by every caller for the whole run. The key is the exact path string passed in, so two
	/// spellings of one asset load and cache it twice.
	/// </summary>
	static Dictionary<string, UnityEngine.Object> m_DicAssetList = new Dictionary<string, UnityEngine.Object>();

	/// <summary>
	/// Loads and caches without checking the cache. Dictionary.Add throws on a path that is already
	/// cached, so the other methods check ContainsKey before they call this. A path that loads
	/// nothing is stored as null and comes back as null on later calls.
	/// </summary>
	public static UnityEngine.Object ResourceLoad(string ResourcePath)
	{
		UnityEngine.Object obj = Resources.Load(ResourcePath);
		m_DicAssetList.Add(ResourcePath, obj);
		return obj;
	}

	public static UnityEngine.Object InstantiateObject(string ResourcePath)
	{
		// Returns the cached asset itself, not a clone. AudioManager uses this to get shared
		// clips.
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			return m_DicAssetList[ResourcePath];
		}
		return ResourceLoad(ResourcePath);
	}

	public static UnityEngine.GameObject Instantiate(string ResourcePath)
	{
		// Any exception during load or instantiation is logged with the path and gives a null
		// result instead of reaching the caller.
		try
		{
			if (m_DicAssetList.ContainsKey(ResourcePath))
			{
				return UnityEngine.Object.Instantiate(m_DicAssetList[ResourcePath]) as UnityEngine.GameObject;
			}
			UnityEngine.GameObject prefab = ResourceLoad(ResourcePath) as UnityEngine.GameObject;
			return UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
		}
		catch (System.Exception)
		{
			Debug.LogError(ResourcePath);
			return null;
		}
	}

	/// <summary>
	/// Sets the parent without keeping the world transform, then forces a unit local scale so the
	/// clone doesn't inherit a scale shrunk or grown by the parent.
	/// </summary>
	public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject obj, Transform trans)
	{
		UnityEngine.GameObject clone = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
		clone.transform.parent = trans;
		clone.transform.localScale = new Vector3(1, 1, 1);
		return clone;
	}

	public static UnityEngine.GameObject Instantiate(UnityEngine.GameObject obj)
	{
		UnityEngine.GameObject clone = null;
		try
		{
			clone = UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject;
		}
		catch (System.Exception)
		{
			Debug.LogError("obj " + obj);
		}

		return clone;
	}

	/// <summary>
	/// Copies the world position and rotation of trans but leaves the clone unparented.
	/// </summary>
	public static UnityEngine.GameObject Instantiate(string ResourcePath, Transform trans)
	{
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(m_DicAssetList[ResourcePath]) as UnityEngine.GameObject;
			obj.transform.position = trans.position;
			obj.transform.rotation = trans.rotation;
			return obj;
		}
		UnityEngine.GameObject prefab = ResourceLoad(ResourcePath) as UnityEngine.GameObject;
		UnityEngine.GameObject clone = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
		clone.transform.position = trans.position;
		clone.transform.rotation = trans.rotation;
		return clone;
	}


	public static UnityEngine.GameObject Instantiate(string ResourcePath, Vector3 trans)
	{
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(m_DicAssetList[ResourcePath]) as UnityEngine.GameObject;
			obj.transform.position = trans;
			return obj;
		}

		UnityEngine.GameObject prefab = null;
		UnityEngine.GameObject clone = null;
		// Only the first load is guarded here. A failure on a cached path still throws to the
		// caller.
		try
		{
			prefab = ResourceLoad(ResourcePath) as UnityEngine.GameObject;
			clone = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;

			clone.transform.position = trans;
		}
		catch (System.Exception)
		{
			Debug.LogError(ResourcePath + " obj " + prefab + " clone " + clone);
		}
		return clone;
	}

	/// <summary>
	/// The parent is set first, so the position that follows is in world space whatever the
	/// parent's transform is.
	/// </summary>
	public static UnityEngine.GameObject Instantiate(string ResourcePath, Vector3 trans, GameObject parent)
	{
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(m_DicAssetList[ResourcePath]) as UnityEngine.GameObject;
			obj.transform.parent = parent.transform;
			obj.transform.position = trans;
			return obj;
		}
		UnityEngine.GameObject prefab = ResourceLoad(ResourcePath) as UnityEngine.GameObject;
		UnityEngine.GameObject clone = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
		clone.transform.parent = parent.transform;
		clone.transform.position = trans;
		return clone;

	}

	/// <summary>
	/// Places the clone at the parent's origin with unit local scale. The rotation is set in world
	/// space, so the clone ignores the parent's rotation.
	/// </summary>
	public static UnityEngine.GameObject Instantiate(string ResourcePath, GameObject parent)
	{
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(m_DicAssetList[ResourcePath]) as UnityEngine.GameObject;
			obj.transform.parent = parent.transform;
			obj.transform.localPosition = new Vector3(0, 0, 0);
			obj.transform.rotation = Quaternion.identity;
			obj.transform.localScale = new Vector3(1, 1, 1);
			return obj;
		}
		UnityEngine.GameObject prefab = ResourceLoad(ResourcePath) as UnityEngine.GameObject;
		UnityEngine.GameObject clone = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
		clone.transform.parent = parent.transform;
		clone.transform.localPosition = new Vector3(0, 0, 0);
		clone.transform.rotation = Quaternion.identity;
		clone.transform.localScale = new Vector3(1, 1, 1);
		return clone;
	}
	//加载UI窗口到内存
	public static void LoadUiAsset()
	{
		// Preloads three window prefabs so their first Instantiate call reads from the cache.
		AssetManager.ResourceLoad("Prefab/UI/UIFailWindow");
		AssetManager.ResourceLoad("Prefab/UI/UIPauseWindow");
		AssetManager.ResourceLoad("Prefab/UI/UIWinGameWindow");
	}

	/// <summary>
	/// The cache entry goes first so that UnloadUnusedAssets can free the asset once no scene
	/// object refers to it.
	/// </summary>
	public static void ReleaseAsset(string ResourcePath)
	{
		if (m_DicAssetList.ContainsKey(ResourcePath))
		{
			m_DicAssetList.Remove(ResourcePath);
		}
		Resources.UnloadUnusedAssets();
	}

	public static void ReleaseAsset(UnityEngine.Object obj)
	{
		Resources.UnloadAsset(obj);
	}

	/// <summary>
	/// Empties the whole cache, so every later request reloads from disk.
	/// </summary>
	public static void ReleaseAllAsset()
	{
		m_DicAssetList.Clear();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}


	#endregion
}
