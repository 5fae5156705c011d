// Stand-ins of the road tool's marker and road object, written from SurfaceScript's reads: data
// only, set as the inspector would.
using UnityEngine;

public class MarkerScript : MonoBehaviour
{
    public ObjectScript objectScript;
}

public class ObjectScript : MonoBehaviour
{
    public int materialType;
    public float surfaceOpacity;
}
