// Stand-in of the engine (UnityEngine), not the engine itself: components and the scripts' base
// class.
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Whether the engine plays this script: enabled, on an object active with its parents,
        /// and not destroyed.
        /// </summary>
        internal bool Runs
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }

        internal bool Gone
        {
            get { return destroyed || gameObject.destroyed; }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Calls the named method once this much played time has passed, unless the script is
        /// destroyed by then.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { due = Engine.played + time, script = this, method = methodName });
        }

        /// <summary>
        /// Calls the named method, public or private, when the script has one; with the value when
        /// the method takes one.
        /// </summary>
        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
            }
        }
    }
}
