/*
 * Drives three trigger-based level events. Passing three rings wins the level. A "light" trigger
 * switches on a light and later hands off to a GameController camera method. A "convey" trigger
 * freezes and places the helicopter and starts a vehicle on its spline. Timed follow-ups run
 * through Invoke with method-name strings, so each wait method must keep its name. Once convey
 * sets ok, Update compares the helicopter with the car in level 5 or the bus in level 7 every
 * frame, and ends the level when the vehicle gets far enough ahead.
 */
using UnityEngine;
using SWS;

public class ring : MonoBehaviour {

    /// <summary>
    /// Raised by the ring triggers; OnTriggerEnter declares a win when it reaches 3.
    /// </summary>
    int ringCount;

    public GameObject heli;
    /// <summary>
    /// Set by the convey trigger and never cleared here; until it is set, Update skips the distance
    /// check.
    /// </summary>
    bool ok;
    public GameObject heli_car;
    public GameObject heli_bus;
    /// <summary>
    /// Latch that lets the convey sequence run once per instance, whatever the level.
    /// </summary>
    bool check;

    float distx;
    float distz;

    // Use this for initialization
    void Start()
    {
        ringCount = 0;

        ok = false;
        check = false;

        // These lookups overwrite any Inspector values, and Update dereferences all three once ok
        // is set.
        heli = GameObject.Find("HelicopterOH58(Clone)");
        heli_car = GameObject.Find("PoliceCar1");
        heli_bus = GameObject.Find("RV_Bus");

    }

    // Update is called once per frame
    void Update()
    {

        if (ok)
        {
            if (GameManager.Instance.i_CurrentLevel == 5)
            {
                distx = heli.transform.position.x - heli_car.transform.position.x;
                distz = heli.transform.position.z - heli_car.transform.position.z;
                // A plain sum of the x and z gaps, not a distance; for example, with a car 40
                // ahead in x and 20 in z, the sum is -40 + -20 = -60, which is below -50, so the
                // level is lost.
                if ((distx + distz) < -50)
                {
                    GameManager.Instance.gameover = true;
                    // This repeats on every frame the condition holds; setting gameover first also
                    // stops a later ring win from showing its complete dialog.
                    if (GameManager.Instance.gamewin == false && GameManager.Instance.pause == false)
                    {
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelOverDialog();
                    }

                }
            }
            else if (GameManager.Instance.i_CurrentLevel == 7)
            {
                distx = heli.transform.position.x - heli_bus.transform.position.x;
                distz = heli.transform.position.z - heli_bus.transform.position.z;
                // Same test against the bus, but the sum must fall below -100.
                if ((distx + distz) < -100)
                {
                    GameManager.Instance.gameover = true;
                    if (GameManager.Instance.gamewin == false && GameManager.Instance.pause == false)
                    {
                        GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled = false;
                        GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelOverDialog();
                    }

                }
            }
        }
    }

    public void OnTriggerEnter(Collider coll)
    {

        if (coll.tag == "ring")
        {

            // Each ring tag removes the map icon of its own numbered object, "1", "2" or "3". A
            // second pass through an already hidden ring cannot happen, so ringCount rises once per
            // ring.
            Destroy(GameObject.Find("1").GetComponent<KGFMapIcon>());
            coll.gameObject.SetActive(false);

            ringCount++;

        }
        else if (coll.tag == "ring1")
        {

            Destroy(GameObject.Find("2").GetComponent<KGFMapIcon>());
            coll.gameObject.SetActive(false);

            ringCount++;

        }
        else if (coll.tag == "ring2")
        {

            Destroy(GameObject.Find("3").GetComponent<KGFMapIcon>());
            coll.gameObject.SetActive(false);

            ringCount++;

        }

        if (coll.tag == "light")
        {
            print("aya");
            // Level 6 uses pok1 and wait11, and every other level uses pok and wait1; both hand
            // off two seconds later.
            if (GameManager.Instance.i_CurrentLevel != 6)
            {
                GameObject.Find("pok").GetComponent<Light>().enabled = true;
                Invoke("wait1", 2f);
            }
            else
            {
                GameObject.Find("pok1").GetComponent<Light>().enabled = true;
                Invoke("wait11", 2f);
            }
        }

        if (coll.tag == "convey" && (check == false))
        {
            print("aya");
            ok = true;
            check = true;

            // Timeline for level 5: physics returns at 1.5 s through wait33, Convey moves at 4 s
            // through wait, and PoliceCar1 starts at 8 s through wait2.
            GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
            if (GameManager.Instance.i_CurrentLevel == 5)
            {
                // The current world y is written as the local y, so only x and z are fixed.
                GameObject.Find("HelicopterOH58(Clone)").transform.localPosition = new Vector3(-476.57f, GameObject.Find("HelicopterOH58(Clone)").transform.position.y, 208f);
                GameObject.Find("HelicopterOH58(Clone)").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

                GameObject.Find("PoliceCar").GetComponent<splineMove>().enabled = true;
                Invoke("wait33", 1.5f);

                Invoke("wait", 4f);

            }
            else
            {
                // Any level other than 5 takes this branch, but Update tracks the bus only in
                // level 7.
                GameObject.Find("HelicopterOH58(Clone)").transform.localPosition = new Vector3(-343f, GameObject.Find("HelicopterOH58(Clone)").transform.position.y, 465.6f);
                GameObject.Find("HelicopterOH58(Clone)").transform.localRotation = Quaternion.Euler(0f, 90f, 0f);

                GameObject.Find("RV_Bus").GetComponent<splineMove>().enabled = true;
                Invoke("wait33", 1.5f);
            }


        }


        // This check runs on every trigger entry, so once ringCount reaches 3, any later trigger
        // shows the complete dialog again unless the level is over or paused.
        if (ringCount == 3)
        {
            // Freezing the helicopter stops it from moving once the level is won.
            GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
            GameManager.Instance.gamewin = true;
            if (GameManager.Instance.gameover == false && GameManager.Instance.pause == false)
            {
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
        }

    }

    public void wait1()
    {

        // Removing the spline component rather than disabling it means Ca can't be restarted by
        // enabling it.
        Destroy(GameObject.Find("Ca").GetComponent<splineMove>());
        GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find("GamePlay").GetComponent<GameController>().camer();


    }

    public void wait()
    {

        GameObject.Find("Convey").GetComponent<splineMove>().enabled = true;
        // Keeps Convey's x and z and lowers its local y to -5, then queues PoliceCar1 four seconds
        // later.
        GameObject.Find("Convey").transform.localPosition = new Vector3(GameObject.Find("Convey").transform.position.x, -5f, GameObject.Find("Convey").transform.position.z);
        Invoke("wait2", 4f);
    }

    public void wait2()
    {

        GameObject.Find("PoliceCar1").GetComponent<splineMove>().enabled = true;
    }

    public void wait33()
    {

        // Ends the freeze set by the convey trigger, giving the helicopter physics again 1.5 s
        // after it was placed.
        GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = false;
    }


    public void wait11()
    {

        Destroy(GameObject.Find("Ca1").GetComponent<splineMove>());
        GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find("GamePlay").GetComponent<GameController>().camer11();


    }
}
