// Stand-in of the engine (UnityEngine), not the engine itself: place, turn and size of an object.
// A parent carries its children's position and turn, not their scale.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Each angle within 0..360, as the engine gives it.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return parent == null ? localRotation.eulerAngles : Quaternion.Euler(parent.eulerAngles + localRotation.eulerAngles).eulerAngles; }
            set { localRotation = Quaternion.Euler(parent == null ? value : value - parent.eulerAngles); }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
        }
    }
}
