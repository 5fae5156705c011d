// Stand-ins of the 2D toolkit's UI pieces, written from the scripts' calls: they hold what they
// are given and draw nothing.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect;
}

public class tk2dButton : MonoBehaviour
{
}
