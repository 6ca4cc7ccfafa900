// Stand-in for the Unity engine's player loop, as one small host-side class. Frame(seconds) runs
// one frame: Start once, FixedUpdate once for each whole fixed step of Time.fixedDeltaTime that has
// passed (so a frame may have none), Update and OnGUI of each active script; then the coroutines,
// Invoke calls and Destroy calls that are due; then Rigidbody2D bodies move (no collisions); a scene
// load asked for during the frame takes effect at its end.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public IEnumerator body;
            public int afterFrame;
            public float atTime;
            public bool stopped;
        }

        public static List<GameObject> objects = new List<GameObject>();
        public static float time;
        static float fixedTime;
        static int frameCount;
        internal static List<KeyValuePair<float, GameObject>> destroyAt = new List<KeyValuePair<float, GameObject>>();
        internal static string sceneToLoad;
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();

        /// <summary>Drops every object, coroutine and pending call, and rewinds the clock.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyAt.Clear();
            sceneToLoad = null;
            time = 0;
            fixedTime = 0;
            frameCount = 0;
        }

        public static void Frame(float seconds)
        {
            frameCount++;
            time += seconds;
            Time.deltaTime = seconds;

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            for (; fixedTime + Time.fixedDeltaTime <= time; fixedTime += Time.fixedDeltaTime)
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    behaviour.Call("FixedUpdate");
                }
            }
            foreach (string message in new[] { "Update", "OnGUI" })
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    behaviour.Call(message);
                }
            }

            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.stopped && frameCount > routine.afterFrame && time >= routine.atTime)
                {
                    Step(routine);
                }
            }
            foreach (KeyValuePair<float, Action> call in invokes.ToArray())
            {
                if (time >= call.Key && invokes.Remove(call))
                {
                    call.Value();
                }
            }
            foreach (KeyValuePair<float, GameObject> doomed in destroyAt.ToArray())
            {
                if (time >= doomed.Key && destroyAt.Remove(doomed))
                {
                    // Destroy here only takes the object out of the list; Unity also calls
                    // OnDestroy on its scripts.
                    objects.Remove(doomed.Value);
                }
            }

            foreach (GameObject gameObject in objects.ToArray())
            {
                Rigidbody2D body = gameObject.activeSelf ? gameObject.GetComponent<Rigidbody2D>() : null;
                if (body != null)
                {
                    // Bodies move once per frame with no gravity or drag, unlike Unity's
                    // Rigidbody2D, which falls under gravity by default and moves in fixed steps.
                    gameObject.transform.position = gameObject.transform.position + (Vector3)(body.velocity * seconds);
                    Vector3 angles = gameObject.transform.rotation.eulerAngles;
                    gameObject.transform.rotation = Quaternion.Euler(angles.x, angles.y, angles.z + body.angularVelocity * seconds);
                }
            }

            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                // Reset drops every old object without calling OnDisable or OnDestroy, which Unity
                // calls, and also drops any object Unity would keep through DontDestroyOnLoad.
                Reset();
                SceneManager.Activate(name);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    foreach (Component component in gameObject.components.ToArray())
                    {
                        if (component is MonoBehaviour behaviour)
                        {
                            behaviours.Add(behaviour);
                        }
                    }
                }
            }
            return behaviours;
        }

        /// <summary>Runs the code up to the first yield at once.</summary>
        internal static void StartCoroutine(IEnumerator body)
        {
            Routine routine = new Routine { body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>One stopped from inside ends at its next yield.</summary>
        internal static void StopCoroutine(IEnumerator body)
        {
            foreach (Routine routine in routines.FindAll(r => r.body == body))
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
        {
            invokes.Add(new KeyValuePair<float, Action>(time + delay, () => owner.Call(methodName)));
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext() || routine.stopped)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Every yield except WaitForSeconds waits one frame here; Unity waits on a yielded
            // Coroutine until it ends.
            routine.afterFrame = wait == null ? frameCount : 0;
            routine.atTime = wait == null ? 0 : time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
