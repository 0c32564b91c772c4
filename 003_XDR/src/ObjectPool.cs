/*
 * Keeps a list of reusable GameObjects and hands out inactive ones. An object counts as free while
 * it is inactive and goes back to the pool when deactivated. The list is seeded from the first
 * pooledAmount children of this transform and topped up with instances of pooledObject if needed.
 * It grows one instance at a time when willGrow is set.
 */
using UnityEngine;
using System.Collections.Generic;


public class ObjectPool : MonoBehaviour {
    public GameObject pooledObject;
    public int pooledAmount;
    public bool willGrow = true;
    public List<GameObject> pooledObjects = new List<GameObject>();
    public bool defaultActive = false;

    private Transform myTransform = null;
    private bool addChild = true;

    /// <summary>
    /// Runs once, from Awake or from the first GetPooledObject if that call comes earlier. The
    /// transform must have at least pooledAmount children.
    /// </summary>
    void AddChildPoolObject() {
        if (addChild == false)
            return;

        if (this.myTransform == null)
            this.myTransform = this.transform;
        for (int i = 0; i < pooledAmount; i++) {
            var go = this.myTransform.GetChild(i).gameObject;
            go.SetActive(defaultActive);
            pooledObjects.Add(go);
        }
        addChild = false;
    }

	void Awake () {
        this.myTransform = this.transform;

        if (addChild) {
            AddChildPoolObject();
        }

        int len = pooledObjects.Count;
        if (pooledAmount <= pooledObjects.Count) {
            pooledAmount = pooledObjects.Count;
        } else {
            for (int i = 0; i < pooledAmount-len; i++) {
                GameObject go = Instantiate(pooledObject);
                pooledObjects.Add(go);
                go.transform.SetParent(this.myTransform, false);
                go.SetActive (defaultActive);
            }
        }
	}

    public GameObject GetPooledActiveObject()
    {
        GameObject go = GetPooledObject();
        if (go != null)
            go.SetActive(true);

        return go;
    }

    public GameObject GetPooledObject() {
        if (addChild) {
            AddChildPoolObject();
        }

        // A destroyed entry is replaced in place with a fresh inactive instance, which is
        // returned.
        for (int i = 0; i < pooledObjects.Count; i++) {
            if (pooledObjects[i] == null) {
                GameObject obj = Instantiate(pooledObject);
                obj.SetActive(false);

                pooledObjects[i] = obj;
                return pooledObjects[i];
            } else {
                if (pooledObjects[i].activeSelf == false)
                    return pooledObjects[i];
            }
        }

        // With willGrow off and every entry in use, callers get null.
        if (willGrow) {
            GameObject obj = Instantiate(pooledObject);
            pooledObjects.Add(obj);
            obj.transform.SetParent(transform, false);
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(false);
            pooledAmount++;
            return obj;
        }

        return null;
    }

    /// <summary>
    /// Objects are destroyed only when asked. Otherwise they stay listed and become free again.
    /// </summary>
    public void ClearAllPooledObjects(bool destroy = false) {
        for (int i = 0 ; i < pooledObjects.Count; ++ i) {
            if (pooledObjects[i] != null) {
                pooledObjects[i].SetActive(false);
                if (destroy) 
                    Destroy(pooledObjects[i]);
            }
        }
        if (destroy) {
            pooledObjects.Clear();
            pooledAmount = 0;
        }
    }

}
