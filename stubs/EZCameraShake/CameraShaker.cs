// Stand-in for EZCameraShake's CameraShaker: on the main camera, it shakes the camera's position
// with each shake's magnitude and roughness, fading in and out, then leaves it where it stood.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        class Shake
        {
            public float magnitude;
            public float roughness;
            public float fadeInTime;
            public float fadeOutTime;
            public float time;
        }

        public static CameraShaker Instance;

        /// <summary>
        /// How far one unit of magnitude moves the camera.
        /// </summary>
        public float positionInfluence = 0.15f;

        readonly List<Shake> shakes = new List<Shake>();
        Vector3 restPosition;

        void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            if (shakes.Count == 0)
                restPosition = transform.localPosition;
            shakes.Add(new Shake { magnitude = magnitude, roughness = roughness, fadeInTime = fadeInTime, fadeOutTime = fadeOutTime });
        }

        void Update()
        {
            if (shakes.Count == 0)
                return;
            Vector3 offset = new Vector3(0f, 0f, 0f);
            foreach (Shake s in shakes)
            {
                s.time += Time.deltaTime;
                float fade = s.time < s.fadeInTime ? s.time / s.fadeInTime : Mathf.Clamp(1f - (s.time - s.fadeInTime) / s.fadeOutTime, 0f, 1f);
                float phase = s.time * s.roughness * 10f;
                offset = offset + new Vector3((float)Math.Sin(phase * 1.3f), (float)Math.Sin(phase * 1.7f + 1f)) * (s.magnitude * fade * positionInfluence);
            }
            shakes.RemoveAll(s => s.time >= s.fadeInTime + s.fadeOutTime);
            transform.localPosition = shakes.Count == 0 ? restPosition : restPosition + offset;
        }
    }
}
