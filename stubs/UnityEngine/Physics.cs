// Stand-in for Unity: colliders, renderers, sprites, audio sources, the camera and the raycast.
// The camera looks straight down on the board's x-z plane; a box collider is a cube of 1 unit
// scaled by the object's localScale, centred on its position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Recorder.Add("sound: " + (owner ? owner.name : "audio"));
        }

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        /// <summary>Half the height of the view in world units; the screen is Screen.width x Screen.height pixels.</summary>
        public float orthographicSize = 13.5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// The ray always points straight down from the camera's height, whatever the camera's
        /// rotation, unlike Unity.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(
            new Vector3(transform.position.x + (pos.x - Screen.width / 2f) * UnitsPerPixel, transform.position.y,
                transform.position.z + (pos.y - Screen.height / 2f) * UnitsPerPixel),
            new Vector3(0, -1, 0));

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(
            Screen.width / 2f + (p.x - transform.position.x) / UnitsPerPixel,
            Screen.height / 2f + (p.z - transform.position.z) / UnitsPerPixel,
            transform.position.y - p.y);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class LayerMask
    {
        private static readonly List<string> layers = new List<string> { "Default" };

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames)
            {
                // An unknown name is added here as a new layer, unlike Unity, which leaves
                // undefined layer names out of the mask.
                if (!layers.Contains(n)) layers.Add(n);
                mask |= 1 << layers.IndexOf(n);
            }
            return mask;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, ~0);

        /// <summary>The enabled collider of an active object under the downward ray, nearest the camera.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float bestTop = float.NegativeInfinity, bestOff = float.PositiveInfinity;
            foreach (var go in PlayerLoop.Scene)
            {
                var box = go.GetComponent<BoxCollider>();
                // ray.direction is never read: a box is hit only from straight above, so only
                // downward rays work, unlike Unity, which casts along any direction.
                if (box == null || !box.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                Vector3 p = go.transform.position, s = go.transform.localScale;
                float dx = Math.Abs(ray.origin.x - p.x), dz = Math.Abs(ray.origin.z - p.z), top = p.y + s.y / 2;
                if (dx > s.x / 2 || dz > s.z / 2 || top > ray.origin.y || ray.origin.y - top > maxDistance) continue;
                float off = dx * dx + dz * dz;
                if (top > bestTop || (top == bestTop && off < bestOff))
                {
                    bestTop = top;
                    bestOff = off;
                    hitInfo = new RaycastHit { collider = box, point = new Vector3(ray.origin.x, top, ray.origin.z) };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
