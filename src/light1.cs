using UnityEngine;

/// <summary>
/// The light's script; stop.stop2 clears check when the light goes off.
/// </summary>
public class light1 : MonoBehaviour
{
    public static bool check;
}
