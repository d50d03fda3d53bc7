/*
 * Keeps reusable copies of one prefab: Start fills a list with inactive copies, and
 * GetPooledObject returns the first inactive one, or a new copy when none is free and growth is
 * allowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {
    public static ObjectPooler current;
    public GameObject pooledObject;
    public int pooledAmmount = 20;
    public bool willGrow = true;


    List<GameObject> pooledObjects;

    void Awake()
    {
        current = this;
    }

    // Use this for initialization
    void Start ()
    {
        pooledObjects = new List<GameObject>();

        for(int i = 0; i < pooledAmmount; i++)
        {
            GameObject obj = (GameObject)Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // A returned object stays inactive until the caller activates it, so until then the
            // next call returns the same one.
            if(!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        if(willGrow)
        {
            GameObject obj = (GameObject)Instantiate(pooledObject);
            pooledObjects.Add(obj);
            return obj;
        }

        return null;
    }
}
