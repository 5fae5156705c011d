/*
 * Spins this object about its y axis in an endless linear iTween loop started in Start.
 */
using UnityEngine;

public class heli : MonoBehaviour
{

    
	
    void Start()
    {
        transform.Rotate(Vector3.zero);
        iTween.RotateTo(gameObject, iTween.Hash("y", 1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
    }

 
    void Update()
    {
        
    }
}
