// Stand-ins of the KGF map system, written from the scripts' calls: they hold the map's target and
// an icon's visibility and draw nothing.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
    public GameObject target;

    public void SetTarget(GameObject target)
    {
        this.target = target;
    }
}

public class KGFMapIcon : MonoBehaviour
{
    public bool visible = true;

    public void SetVisibility(bool visible)
    {
        this.visible = visible;
    }
}
