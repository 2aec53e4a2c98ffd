// A plain stand-in for the UnityEngine members that this project calls, written from its callers and
// not from Unity's code: the scene's objects and components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach(Component component in Player.components()){
                if(component is T found){
                    return found;
                }
            }
            return null;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object"){}

        public GameObject(string name) : this(name, true){}

        // A loaded prefab is an asset, so it stays out of the scene.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if(inScene){
                Player.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Invoke{ target = this, methodName = methodName, time = Player.clock + time, repeatRate = repeatRate });
        }

        public void CancelInvoke()
        {
            Player.invokes.RemoveAll(invoke => invoke.target == this);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    // Rotation is not modelled: nothing here rotates, so up and right are the world's.
    public class Transform
    {
        public Vector3 position;
        public Transform parent;

        public Vector3 up => new Vector3(0, 1, 0);
        public Vector3 right => new Vector3(1, 0, 0);
    }
}
