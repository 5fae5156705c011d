/*
 * Ends a level when a collider tagged "ok" or "ok1" enters this trigger: it freezes the
 * helicopter's physics, sets the win flag on GameManager and opens the level-complete dialog, and
 * "ok" also halts the convoy and PoliceCar1. laststop separately pauses PoliceCar.
 */
using SWS;
using UnityEngine;

public class carsstop : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update()
    {
	}

    public void laststop()
    {
        GameObject.Find("PoliceCar").GetComponent<splineMove>().Pause(0);
    }
    public void OnTriggerEnter(Collider col)
    {
        // Each named object must exist in the scene, since GameObject.Find returns null otherwise.
        if (col.tag == "ok")
        {
            GameObject.Find("Convey").GetComponent<splineMove>().Pause(0);
            GameObject.Find("PoliceCar1").GetComponent<splineMove>().Pause(0);
            // After the pause, PoliceCar1 is moved to the same fixed local position each time.
            GameObject.Find("PoliceCar1").transform.localPosition = new Vector3(-35.1f,-4.25f,-281.75f);
            GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
            // The win flag is set even when the dialog is skipped because the game is over or
            // paused.
            GameManager.Instance.gamewin = true;
            if (!GameManager.Instance.gameover && !GameManager.Instance.pause)
            {
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
        }
        if (col.tag == "ok1")
        {
            GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
            GameManager.Instance.gamewin = true;
            if (!GameManager.Instance.gameover && !GameManager.Instance.pause)
            {
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
        }
        
    }
}
