// Plain stand-in for the Unity engine's layers, colliders, physics queries and camera ray: computed
// from the objects' positions. Only a box collider is here, axis-aligned and neither rotated nor scaled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        // The project's layer names, by number. The host names its layers as the project settings do.
        static readonly string[] layerNames = new string[32];

        static LayerMask() => layerNames[0] = "Default";

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static void SetLayerName(int layer, string name) => layerNames[layer] = name;

        public static int NameToLayer(string layerName) => Array.IndexOf(layerNames, layerName);

        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(layer => layer >= 0).Aggregate(0, (mask, layer) => mask | 1 << layer);
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public abstract class Collider : Component
    {
        internal abstract bool Raycast(Ray ray, out float distance);

        internal abstract bool OverlapsSphere(Vector3 position, float radius);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3 Min => transform.position + center - size * 0.5f;
        Vector3 Max => transform.position + center + size * 0.5f;

        internal override bool OverlapsSphere(Vector3 position, float radius)
        {
            Vector3 min = Min, max = Max;
            var closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y),
                Math.Clamp(position.z, min.z, max.z));
            return (closest - position).magnitude <= radius;
        }

        internal override bool Raycast(Ray ray, out float distance)
        {
            // The ray enters the box where it has entered all three slabs, and leaves at the first exit.
            float enter = 0, exit = float.PositiveInfinity;
            bool Slab(float origin, float direction, float min, float max)
            {
                if (direction == 0)
                    return origin >= min && origin <= max;
                float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
                return enter <= exit;
            }

            Vector3 o = ray.origin, d = ray.direction, lo = Min, hi = Max;
            var hit = Slab(o.x, d.x, lo.x, hi.x) && Slab(o.y, d.y, lo.y, hi.y) && Slab(o.z, d.z, lo.z, hi.z);
            distance = enter;
            return hit;
        }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders(int layerMask) => GameObject.SceneObjects
            .Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0)
            .SelectMany(o => o.GetComponents<Collider>());

        /// <summary>The nearest collider on the masked layers that the ray hits within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var nearest = float.PositiveInfinity;
            foreach (var collider in Colliders(layerMask))
            {
                if (collider.Raycast(ray, out var distance) && distance <= maxDistance && distance < nearest)
                    nearest = distance;
            }
            hitInfo = default;
            if (nearest > maxDistance)
                return false;
            hitInfo.point = ray.GetPoint(nearest);
            return true;
        }

        /// <summary>Fills results with the colliders the sphere touches, never more than it holds.</summary>
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask)
        {
            var count = 0;
            foreach (var collider in Colliders(layerMask).Where(c => c.OverlapsSphere(position, radius)))
            {
                if (count == results.Length)
                    break;
                results[count++] = collider;
            }
            return count;
        }
    }

    /// <summary>
    /// A pinhole camera: fieldOfView is the vertical angle in degrees over pixelHeight pixels, and it
    /// looks along its transform's forward with its transform's up at the top of the screen.
    /// </summary>
    public class Camera : Component
    {
        public float fieldOfView = 60;
        public int pixelWidth = 800;
        public int pixelHeight = 600;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 forward = transform.forward, up = transform.up;
            var right = Vector3.Cross(up, forward);
            var unitsPerPixel = MathF.Tan(fieldOfView * MathF.PI / 360) / (pixelHeight / 2f);
            var direction = forward + right * ((position.x - pixelWidth / 2f) * unitsPerPixel)
                + up * ((position.y - pixelHeight / 2f) * unitsPerPixel);
            return new Ray(transform.position, direction);
        }
    }
}
