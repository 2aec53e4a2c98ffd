// A plain stand-in for the Unity player, written from this project's callers and not from Unity's
// code: it holds the one scene and plays it on a simulated clock.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        const double frame = 0.02;

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static double clock;

        internal class Invoke
        {
            public MonoBehaviour target;
            public string methodName;
            public double time;
            public float repeatRate;
        }

        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            clock = 0;
        }

        // Plays frames until no invoke is pending after one, or the seconds are up, and returns the
        // seconds played.
        public static float Run(float seconds)
        {
            int frames = 0;
            do{
                frames++;
                clock += frame;
                List<Component> all = components();
                foreach(Component component in all){
                    if(!component.started){
                        component.started = true;
                        call(component, "Start");
                    }
                }
                foreach(Component component in all){
                    call(component, "Update");
                }
                foreach(Invoke invoke in invokes.ToArray()){
                    // A cancelled invoke has left the list; half a frame absorbs the clock's rounding.
                    if(invokes.Contains(invoke) && invoke.time <= clock + frame / 2){
                        invoke.time += invoke.repeatRate;
                        call(invoke.target, invoke.methodName);
                    }
                }
            } while(invokes.Count > 0 && frames * frame < seconds);
            return (float) (frames * frame);
        }

        internal static List<Component> components()
        {
            List<Component> all = new List<Component>();
            foreach(GameObject gameObject in objects){
                all.AddRange(gameObject.components);
            }
            return all;
        }

        static void call(object target, string methodName)
        {
            target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, null);
        }
    }
}
