// Stand-in for the Unity engine's ray casts: Ray, RaycastHit, Collider, BoxCollider and Physics. Rays run
// along +z, as Camera.ScreenPointToRay makes them, and boxes are centred on their objects.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public abstract class Collider : Component
    {
        public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            Vector3 centre = transform.position;
            hitInfo = new RaycastHit { distance = Math.Max(0, centre.z - size.z / 2 - ray.origin.z) };
            return Math.Abs(ray.origin.x - centre.x) <= size.x / 2 && Math.Abs(ray.origin.y - centre.y) <= size.y / 2
                && centre.z + size.z / 2 >= ray.origin.z && hitInfo.distance <= maxDistance;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// True when any collider is hit within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, float maxDistance)
        {
            return Engine.Objects.SelectMany(g => g.components).OfType<Collider>().Any(c => c.Raycast(ray, out RaycastHit hit, maxDistance));
        }
    }
}
