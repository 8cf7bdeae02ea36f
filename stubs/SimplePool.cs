// Stand-in for the SimplePool object pool: Spawn reuses a despawned copy of the prefab or
// instantiates one; Despawn deactivates an object for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool
{
    static readonly Dictionary<GameObject, Stack<GameObject>> free = new Dictionary<GameObject, Stack<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    internal static void Reset()
    {
        free.Clear();
        prefabOf.Clear();
    }

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject obj = null;
        if (free.TryGetValue(prefab, out Stack<GameObject> stack))
            while (stack.Count > 0 && obj == null) obj = stack.Pop();
        if (obj == null)
        {
            obj = Object.Instantiate(prefab);
            prefabOf[obj] = prefab;
        }
        // Sets local position and rotation; the public SimplePool sets world ones.
        obj.transform.localPosition = position;
        obj.transform.localRotation = rotation;
        obj.SetActive(true);
        return obj;
    }

    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
        // An object not spawned here is only switched off; the public SimplePool destroys it.
        if (!prefabOf.TryGetValue(obj, out GameObject prefab)) return;
        if (!free.ContainsKey(prefab)) free[prefab] = new Stack<GameObject>();
        if (!free[prefab].Contains(obj)) free[prefab].Push(obj);
    }
}
