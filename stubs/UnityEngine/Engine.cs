// Not part of Unity: the stand-in's frame loop, which the host drives in Unity's place. Each Step
// runs Start, the 2D physics, Update, due Invokes and tweens, then the end of the frame: due
// Destroys, with their OnDestroy calls, and a pending scene load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

        /// <summary>
        /// True while a scene is being built: its Awake calls wait until the whole scene stands.
        /// </summary>
        internal static bool building;

        public static void Step(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;

            List<MonoBehaviour> waiting;
            while ((waiting = Running().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }

            Physics2D.Simulate();

            foreach (MonoBehaviour b in Running().ToList())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            }

            foreach (Invocation i in invokes)
                i.time -= Time.deltaTime;
            Invocation[] due = invokes.Where(i => i.time <= 0f).ToArray();
            invokes.RemoveAll(i => i.time <= 0f);
            foreach (Invocation i in due)
            {
                if (i.behaviour != null)
                    Call(i.behaviour, i.method);
            }

            DG.Tweening.DOTween.Update(Time.deltaTime);

            EndOfFrame();
            Input.touches = new Touch[0];
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => b.awoken && b.enabled && !b.destroyed);
        }

        static void EndOfFrame()
        {
            for (int i = 0; i < destroys.Count; i++)
                destroys[i] = new KeyValuePair<Object, float>(destroys[i].Key, destroys[i].Value - Time.deltaTime);
            KeyValuePair<Object, float>[] due = destroys.Where(d => d.Value <= 0f).ToArray();
            destroys.RemoveAll(d => d.Value <= 0f);
            foreach (KeyValuePair<Object, float> d in due)
                Remove(d.Key);

            string scene = SceneManager.pending;
            if (scene != null)
            {
                SceneManager.pending = null;
                foreach (GameObject go in objects.ToArray())
                    Remove(go);
                destroys.Clear();
                SceneManager.active = scene;
                building = true;
                SceneManager.builders[scene]();
                building = false;
                foreach (GameObject go in objects.ToArray())
                    Wake(go);
            }
        }

        static void Remove(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Remove(child.gameObject);
                go.transform.SetParent(null, false);
                objects.Remove(go);
                foreach (Component c in go.components)
                {
                    Destroyed(c);
                    c.destroyed = true;
                }
            }
            else if (obj is Component)
            {
                Destroyed((Component)obj);
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            obj.destroyed = true;
            invokes.RemoveAll(i => i.behaviour.destroyed);
        }

        /// <summary>
        /// Calls OnDestroy, once, on a script that was awoken.
        /// </summary>
        static void Destroyed(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.awoken && !b.destroyed)
                Call(b, "OnDestroy");
        }

        /// <summary>
        /// Calls Awake, once, on the scripts of an object that has become active, and of its active
        /// children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (building || go.asset || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Wake(child.gameObject);
        }

        /// <summary>
        /// Calls a method of any access, by name, as Unity's messages do.
        /// </summary>
        internal static void Call(Component target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, args.Select(a => a.GetType()).ToArray(), null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        // As in Unity, a script's exception is logged and the frame goes on.
                        Debug.Log(e.InnerException);
                    }
                    return;
                }
            }
        }
    }
}
