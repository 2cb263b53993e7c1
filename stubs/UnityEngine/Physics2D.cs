// Stand-in for Unity's 2D physics: trigger circles that send OnTriggerEnter2D to both objects when
// they start to overlap, a layer matrix, and OverlapCircleAll.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        static readonly HashSet<long> ignoredLayers = new HashSet<long>();
        static HashSet<long> contacts = new HashSet<long>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add(layer1 * 32L + layer2);
            ignoredLayers.Add(layer2 * 32L + layer1);
        }

        /// <summary>
        /// Here layerMask must be given; Unity lets it be left out.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Distance(c.transform.position, point) <= radius + c.worldRadius).ToArray();
        }

        static IEnumerable<Collider2D> Colliders()
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.live).ToList();
        }

        static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        internal static void Simulate()
        {
            List<Collider2D> colliders = Colliders().ToList();
            HashSet<long> touching = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    // Any two live circles make contact here; Unity needs a Rigidbody2D on one of
                    // them and a trigger collider.
                    if (a.gameObject == b.gameObject || ignoredLayers.Contains(a.gameObject.layer * 32L + b.gameObject.layer)
                        || Distance(a.transform.position, b.transform.position) > a.worldRadius + b.worldRadius)
                        continue;
                    long key = (long)a.id << 32 | (uint)b.id;
                    touching.Add(key);
                    if (contacts.Contains(key))
                        continue;
                    // A script that has just switched either collider off hears no more of this pair.
                    Send(a, b);
                    Send(b, a);
                }
            }
            contacts = touching;
        }

        static void Send(Collider2D to, Collider2D other)
        {
            if (!to.live || !other.live)
                return;
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(b, "OnTriggerEnter2D", other);
        }
    }
}
