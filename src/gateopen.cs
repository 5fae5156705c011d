using UnityEngine;

/// <summary>
/// Swings a gate open when an object tagged "open" is in its trigger, and positions the gate
/// collider according to colliderToggle.
/// </summary>
public class gateopen : MonoBehaviour
{
    public GameObject gate;
    public GameObject gatecol;
    int colliderToggle;
    bool check;

	void Start () {
        colliderToggle = 0;
	}
	
	void Update () {
        // On level 1, check latches the collider placement to a single frame until wait or wait2
        // clears it. On level 2, the placement is reapplied every frame.
        if (!check && GameManager.Instance.i_CurrentLevel == 1)
        {
            if (colliderToggle == 1)
            {
                gatecol.transform.localPosition= new Vector3(-3.75f, -6.7f, 11.68f);
                check = true;

            }
            else
            {
                gatecol.transform.localPosition = new Vector3(4.2f, -7.2f, 11f);
                check = true;
            }
        } 
        else if (GameManager.Instance.i_CurrentLevel ==2)
        {
            if (colliderToggle == 1)
            {
                gatecol.transform.localPosition = new Vector3(4.2f, -7.2f, 11f);
                check = true;

            }
            else
            {
                gatecol.transform.localPosition = new Vector3(-3.75f, -6.7f, 11.68f);
                check = true;
            }
        }
    }

   

    /// <summary>
    /// Turns the gate to -90 degrees on local X over 2 s.
    /// </summary>
    public void OnTriggerEnter(Collider col)
    {
        if (col.tag == "open")
        {
            iTween.RotateTo(gate, iTween.Hash("x", -90, "time", 2f, "isLocal", true, "easetype", iTween.EaseType.easeInOutBounce));
        }
    }

    /// <summary>
    /// The rotation is reissued every physics step while the tagged object stays inside, which
    /// keeps the gate held open.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {
        if (col.tag == "open")
        {
            iTween.RotateTo(gate, iTween.Hash("x", -90, "time", 2f, "isLocal", true, "easetype", iTween.EaseType.easeInOutBounce));
        }
    }

    /// <summary>
    /// Any collider leaving, whatever its tag, schedules the gate to close 10 s later.
    /// </summary>
    public void OnTriggerExit(Collider coll)
    {
        Invoke("wait", 10f);
    }

    public void wait()
    {
        iTween.RotateTo(gate, iTween.Hash("x", 0, "time", 2f, "isLocal", true, "easetype", iTween.EaseType.easeInOutBounce));
        check = false;
    }


    /// <summary>
    /// Flips colliderToggle between 0 and 1 and clears check, so level 1 moves the collider to the
    /// other position on the next frame.
    /// </summary>
    public void wait2()
    {
        if (colliderToggle == 0)
        {
            colliderToggle = 1;
        }
        else
        {
            colliderToggle = 0;
        }
        check = false;
    }
}
