// Stand-in of the car camera, written from the scripts' calls: it holds the car it follows.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}
