// Stand-in for Unity's Resources: the prefabs that the host registers under a path.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// Takes the object and its children out of the scene as a prefab asset under path.
        /// </summary>
        public static void Register(string path, GameObject prefab)
        {
            MakeAsset(prefab);
            prefabs[path] = prefab;
        }

        static void MakeAsset(GameObject go)
        {
            go.asset = true;
            Engine.objects.Remove(go);
            foreach (Transform child in go.transform.children)
                MakeAsset(child.gameObject);
        }

        public static T Load<T>(string path) where T : Object
        {
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab))
                return null;
            return prefab as T ?? prefab.GetComponent<T>();
        }
    }
}
