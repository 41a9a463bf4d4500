// Stand-in for the Unity engine's player loop, which is not on these machines: the scene's objects,
// frames passing with Update, coroutines and the deferred Destroy. The host (the example) drives it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 32;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Routine> Routines = new List<Routine>();
        static readonly List<Object> Doomed = new List<Object>();
        static float _time;

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public float WakeAt;
        }

        /// <summary>
        /// Calls the component's method of that name, private ones included, if it has one.
        /// </summary>
        internal static bool Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method == null)
            {
                return false;
            }
            IEnumerator routine = method.Invoke(component, null) as IEnumerator;
            if (routine != null)
            {
                StartCoroutine((MonoBehaviour)component, routine);
            }
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { Owner = owner, Steps = steps });
        }

        static void Step(Routine routine)
        {
            Routines.Remove(routine);
            if (!routine.Steps.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = routine.Steps.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, a WWW included, resumes on the next
            // frame, unlike Unity, where a yielded WWW waits for its download.
            routine.WakeAt = _time + (wait == null ? 0 : wait.Seconds);
            Routines.Add(routine);
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            Doomed.Add(obj);
        }

        /// <summary>
        /// Unloads the scene: every object not kept by DontDestroyOnLoad is destroyed.
        /// </summary>
        public static void NewScene()
        {
            Doomed.AddRange(Objects.Where(gameObject => !gameObject.KeptOnLoad));
            EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (float passed = 0; passed < seconds; passed += FrameTime)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            _time += FrameTime;
            Behaviour[] behaviours = Objects.Where(gameObject => gameObject.activeSelf)
                .SelectMany(gameObject => gameObject.GetComponents<Behaviour>()).Where(behaviour => behaviour.enabled).ToArray();
            foreach (AudioSource audio in behaviours.OfType<AudioSource>().Where(audio => audio.isPlaying))
            {
                audio.time += FrameTime;
            }
            foreach (Behaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            // Routines resume even when their owner's object is inactive, unlike Unity, which
            // stops a coroutine when its GameObject is deactivated.
            foreach (Routine routine in Routines.Where(routine => routine.WakeAt <= _time).ToArray())
            {
                Step(routine);
            }
            EndFrame();
        }

        /// <summary>
        /// Destroys what Destroy was called on in this frame; enabled components get OnDisable first.
        /// </summary>
        public static void EndFrame()
        {
            foreach (Object obj in Doomed.ToArray())
            {
                GameObject gameObject = obj as GameObject;
                Component[] components = gameObject == null ? new[] { (Component)obj } : gameObject.GetComponents<Component>();
                foreach (Component component in components)
                {
                    Behaviour behaviour = component as Behaviour;
                    if (behaviour == null || behaviour.enabled)
                    {
                        // Only OnDisable is called here; Unity also calls OnDestroy on a destroyed
                        // MonoBehaviour.
                        Call(component, "OnDisable");
                    }
                    component.gameObject.RemoveComponent(component);
                    Routines.RemoveAll(routine => routine.Owner == component);
                }
                Objects.Remove(gameObject);
            }
            Doomed.Clear();
        }
    }
}
