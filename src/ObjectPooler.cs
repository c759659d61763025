using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When it starts, makes pooledAmount inactive copies of pooledObject to be shown and hidden
/// again instead of made anew.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
	public GameObject pooledObject;
	public int pooledAmount = 10;
	List<GameObject> pooledObjects = new List<GameObject>();

	void Start()
	{
		for (int i = 0; i < pooledAmount; ++i)
		{
			GameObject o = (GameObject)Instantiate(pooledObject);
			o.SetActive(false);
			pooledObjects.Add(o);
		}
	}

	/// <summary>
	/// The first copy that is not shown, or null when all are.
	/// </summary>
	public GameObject GetPooledObject()
	{
		foreach (GameObject o in pooledObjects)
			if (!o.activeInHierarchy)
				return o;
		return null;
	}
}
