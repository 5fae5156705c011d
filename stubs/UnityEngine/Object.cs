// Stand-in of the engine (UnityEngine), not the engine itself: the base of everything the scripts
// can destroy or copy.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed GameObject leaves the scene at once: Find no longer sees it and its scripts
        /// no longer run. A destroyed component leaves its object. Null or an object already gone
        /// is let be.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                Engine.scene.Remove(go);
            }
            else if (obj is Component component && component.gameObject != null)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        /// <summary>
        /// Copies a material, as the engine does for an asset.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return new Material((Material)original) { name = original.name + "(Clone)" };
        }
    }
}
