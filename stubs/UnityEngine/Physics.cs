// A plain stand-in for the UnityEngine members that this project calls, written from its callers and
// not from Unity's code: ray casts against the scene's box colliders, the log and the resources.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float length = Vector3.distance(direction, new Vector3());
            foreach(Component component in Player.components()){
                if(component is BoxCollider box){
                    Vector3 centre = box.transform.position;
                    float near = 0, far = maxDistance;
                    if(slab(origin.x, direction.x / length, centre.x, box.size.x, ref near, ref far)
                        && slab(origin.y, direction.y / length, centre.y, box.size.y, ref near, ref far)
                        && slab(origin.z, direction.z / length, centre.z, box.size.z, ref near, ref far)){
                        return true;
                    }
                }
            }
            return false;
        }

        // Narrows [near, far] to the part of the ray that lies inside the box on one axis; false once
        // nothing is left.
        static bool slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float min = centre - size / 2, max = centre + size / 2;
            if(direction == 0){
                return origin >= min && origin <= max;
            }
            float enter = (min - origin) / direction, exit = (max - origin) / direction;
            near = Math.Max(near, Math.Min(enter, exit));
            far = Math.Min(far, Math.Max(enter, exit));
            return near <= far;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // There is no renderer, so nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color){}
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
            return File.Exists(file) ? new GameObject(Path.GetFileName(path), false) as T : null;
        }
    }
}
