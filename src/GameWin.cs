/*
 * Advances a multi-stage driving mission when this object's collider enters a trigger tagged
 * MissionCollider. OnTriggerEnter matches the trigger's name together with
 * GameManager.Instance.i_CurrentLevel. At a mid-mission checkpoint it freezes the current vehicle,
 * removes its guide arrows and stop marker, activates the next vehicle and its markers, and points
 * RCCCarCamera and KGFMapSystem at that vehicle. At a final checkpoint it sets
 * GameManager.Instance.gamewin and asks GameController for the level-complete dialog. In level 2
 * the handover is split: the trigger hides the controls, and wait or wait1, scheduled with Invoke,
 * brings them back and activates the next vehicle after a delay.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameWin : MonoBehaviour
{
    /// <summary>
    /// Mission vehicles, addressed by fixed indices that differ per level (level 3 uses 8 to 14,
    /// level 5 uses 20 to 25). The inspector order must match these indices or the wrong object is
    /// toggled, and an array that is too short throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// Guide arrows per stage, also by fixed index. When a stage ends its arrows are usually
    /// destroyed rather than hidden, and the next stage's arrows are activated; for example
    /// Collider3 destroys 5 and 6 and activates 7 and 8.
    /// </summary>
    public GameObject[] arrows;
    /// <summary>
    /// Stop markers for the active stage's destination. Each checkpoint hides its own marker and
    /// activates the next one; level 4 goes 6, then 7, then 8.
    /// </summary>
    public GameObject[] stops;
    /// <summary>
    /// Used only in level 2: plate[0] is hidden at Collider2, plate[1] is shown by wait and hidden
    /// again at Collider21.
    /// </summary>
    public GameObject[] plate;
    /// <summary>
    /// On-screen controls. During level 2 handovers 0, 1 and 2 are hidden by scaling to zero, then
    /// restored to 1.5, 1.5 and 2. Element 2 must carry an Image, whose sprite is swapped in levels
    /// 4, 5, 7 and 8.
    /// </summary>
    public GameObject[] controls;
    /// <summary>
    /// Moved by iTween during the Collider2 handover; its local z goes to 1.5 over 3 seconds, the
    /// same span as the wait delay.
    /// </summary>
    public GameObject up;
    /// <summary>
    /// Holds the RCCCarCamera whose playerCar is reassigned to each newly activated vehicle.
    /// </summary>
    public GameObject carcamer;
    /// <summary>
    /// Holds the KGFMapSystem whose target follows the same vehicle as the camera.
    /// </summary>
    public GameObject map;
    /// <summary>
    /// Extra object that only wait1 activates, together with cars[7].
    /// </summary>
    public GameObject car;
    bool check;
    /// <summary>
    /// Sprites assigned to controls[2]: carstree at the first checkpoint of levels 4, 5, 7 and 8,
    /// and shipstree at Collider41 of level 8.
    /// </summary>
    public Sprite shipstree;
    public Sprite carstree;

    // Use this for initialization
    void Start()
    {
        check = false;
    }

    // Update is called once per frame
    void Update()
    {



    }

    /// <summary>
    /// Unity calls this when this object's collider enters a trigger; a Rigidbody on one of the two
    /// is needed for the call. Branches are keyed by trigger name plus level, so one name can mean
    /// different stages in different levels, as Collider4, Collider41 and Collider42 do in levels 4
    /// and 8.
    /// </summary>
    public void OnTriggerEnter(Collider collision)
    {//要任务结束
        // Cleared on every trigger entry before the tag test, so even a trigger that is not a
        // mission collider resets the dialog flag.
        GameManager.Instance.b_IsDialogOpened = false;
        // A trigger with another tag, or a MissionCollider whose name and level match no branch,
        // causes nothing beyond the line above.
        if (collision.tag == "MissionCollider")
        {
            Debug.Log("222");
            if (collision.name == "Collider1" && GameManager.Instance.i_CurrentLevel == 1)
            {
                // The truck is looked up by name on each entry, and GameObject.Find returns null
                // for a missing or inactive object. Setting isKinematic stops physics from moving
                // the truck further.
                GameObject.Find("Model_Truck").GetComponent<Rigidbody>().isKinematic = true;
                // The win flag is raised before the guard below, so it stays set even when the
                // dialog is suppressed. For example, with pause true the truck is frozen and
                // gamewin is true, but no dialog appears.
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                else
                {
                    GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
                }

            }
            else if (collision.name == "Collider2" && GameManager.Instance.i_CurrentLevel == 2)
            {
                // Zero scale hides the three controls without deactivating them; wait restores
                // them 3 seconds later.
                controls[0].transform.localScale = Vector3.zero;
                controls[1].transform.localScale = Vector3.zero;
                controls[2].transform.localScale = Vector3.zero;
                // The car is frozen first so it stops at the checkpoint, then it is swapped out
                // for cars[1].
                cars[0].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[0]);
                stops[0].SetActive(false);
                Destroy(arrows[2]);
                cars[0].SetActive(false);
                cars[1].SetActive(true);
                plate[0].SetActive(false);

                // Slides up along local z to 1.5 over 3 seconds with an ease-in curve; the Invoke
                // below fires wait at the same 3-second mark.
                iTween.MoveTo(up, iTween.Hash("z", 1.5f, "time", 3f, "isLocal", true, "easetype", iTween.EaseType.easeInSine));
                // Invoke finds the method by this string, so it must match the method name
                // exactly.
                Invoke("wait", 3);
            }
            else if (collision.name == "Collider21" && GameManager.Instance.i_CurrentLevel == 2)
            {
                // Second stage of level 2: cars[3], which wait made the player car, is frozen and
                // swapped for cars[4] and cars[5]. wait1 follows after 2 seconds and hands control
                // to cars[7].
                cars[3].GetComponent<Rigidbody>().isKinematic = true;
                controls[0].transform.localScale = Vector3.zero;
                controls[1].transform.localScale = Vector3.zero;
                controls[2].transform.localScale = Vector3.zero;
                Destroy(arrows[1]);
                stops[1].SetActive(false);
                Destroy(arrows[3]);
                cars[3].SetActive(false);
                cars[4].SetActive(true);
                cars[5].SetActive(true);
                plate[1].SetActive(false);

                Invoke("wait1", 2);
            }
            else if (collision.name == "Collider22" && GameManager.Instance.i_CurrentLevel == 2)
            {
                // Final stage of level 2, reached with the cars[7] that wait1 placed; the finish
                // works as in level 1.
                cars[7].GetComponent<Rigidbody>().isKinematic = true;
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider3" && GameManager.Instance.i_CurrentLevel == 3)
            {
                // Handover pattern repeated by later levels: cars[8] is frozen and hidden, arrows
                // 5 and 6 are destroyed, cars[9] is shown and cars[11] hidden, then cars[10]
                // becomes the followed car with stops[4] and arrows 7 and 8.
                cars[8].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[5]);
                stops[3].SetActive(false);
                Destroy(arrows[6]);
                cars[8].SetActive(false);
                cars[9].SetActive(true);
                cars[11].SetActive(false);
                stops[4].SetActive(true);
                arrows[7].SetActive(true);
                cars[10].SetActive(true);
                arrows[8].SetActive(true);
                // Camera and minimap follow the vehicle the player now drives; this class always
                // sets the two together.
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[10].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[10]);

            }
            else if (collision.name == "Collider31" && GameManager.Instance.i_CurrentLevel == 3)
            {
                cars[10].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[7]);
                stops[4].SetActive(false);
                Destroy(arrows[8]);
                cars[10].SetActive(false);
                cars[12].SetActive(true);
                cars[13].SetActive(false);
                cars[14].SetActive(true);
                stops[5].SetActive(true);
                arrows[9].SetActive(true);
                cars[14].SetActive(true);
                arrows[10].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[14].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[14]);
            }
            else if (collision.name == "Collider32" && GameManager.Instance.i_CurrentLevel == 3)
            {
                // Level 3 finish: as in level 1, the car is frozen and the win flag raised before
                // the gameover, time and pause guard decides whether the dialog is shown.
                cars[14].GetComponent<Rigidbody>().isKinematic = true;
                stops[5].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider4" && GameManager.Instance.i_CurrentLevel == 4)
            {
                cars[15].GetComponent<Rigidbody>().isKinematic = true;
                // controls[2] must carry an Image; its sprite switches to carstree for this stage.
                controls[2].GetComponent<Image>().sprite = carstree;
                Destroy(arrows[9]);
                stops[6].SetActive(false);
                Destroy(arrows[10]);
                cars[15].SetActive(false);
                stops[7].SetActive(true);
                arrows[11].SetActive(true);
                cars[16].SetActive(true);
                cars[17].SetActive(true);
                arrows[12].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[17].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[17]);

            }
            else if (collision.name == "Collider41" && GameManager.Instance.i_CurrentLevel == 4)
            {
                cars[16].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[11]);
                stops[7].SetActive(false);
                cars[16].SetActive(false);
                Destroy(arrows[12]);
                // cars[17] is set active again here while the camera moves on to cars[19].
                cars[17].SetActive(true);
                cars[18].SetActive(false);
                stops[8].SetActive(true);
                arrows[13].SetActive(true);
                cars[19].SetActive(true);
                arrows[14].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[19].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[19]);
            }
            else if (collision.name == "Collider42" && GameManager.Instance.i_CurrentLevel == 4)
            {
                cars[19].GetComponent<Rigidbody>().isKinematic = true;
                stops[8].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider5" && GameManager.Instance.i_CurrentLevel == 5)
            {
                // Level 5 mirrors level 4 with its indices shifted: cars 20 to 25, arrows 15 to
                // 20, stops 9 to 11.
                cars[20].GetComponent<Rigidbody>().isKinematic = true;
                controls[2].GetComponent<Image>().sprite = carstree;
                Destroy(arrows[15]);
                stops[9].SetActive(false);
                Destroy(arrows[16]);
                cars[20].SetActive(false);
                stops[10].SetActive(true);
                arrows[17].SetActive(true);
                cars[21].SetActive(true);
                cars[22].SetActive(true);
                arrows[18].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[22].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[22]);

            }
            else if (collision.name == "Collider51" && GameManager.Instance.i_CurrentLevel == 5)
            {
                cars[22].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[17]);
                stops[10].SetActive(false);

                Destroy(arrows[18]);
                cars[23].SetActive(true);
                cars[22].SetActive(false);
                cars[24].SetActive(false);
                stops[11].SetActive(true);
                arrows[19].SetActive(true);
                cars[25].SetActive(true);
                arrows[20].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[25].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[25]);
            }
            else if (collision.name == "Collider52" && GameManager.Instance.i_CurrentLevel == 5)
            {
                cars[25].GetComponent<Rigidbody>().isKinematic = true;
                stops[11].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider6" && GameManager.Instance.i_CurrentLevel == 6)
            {
                // Level 6 follows the same pattern with cars 26 to 31, arrows 21 to 26 and stops
                // 12 to 14.
                cars[26].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[21]);
                stops[12].SetActive(false);
                Destroy(arrows[22]);
                cars[26].SetActive(false);
                stops[13].SetActive(true);
                arrows[23].SetActive(true);
                cars[27].SetActive(true);
                cars[28].SetActive(true);
                arrows[24].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[28].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[28]);
            }
            else if (collision.name == "Collider61" && GameManager.Instance.i_CurrentLevel == 6)
            {
                cars[28].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[23]);
                stops[13].SetActive(false);
                Destroy(arrows[24]);
                cars[28].SetActive(false);
                cars[29].SetActive(true);
                cars[30].SetActive(false);
                stops[14].SetActive(true);
                arrows[25].SetActive(true);
                cars[31].SetActive(true);
                arrows[26].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[31].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[31]);
            }
            else if (collision.name == "Collider62" && GameManager.Instance.i_CurrentLevel == 6)
            {
                cars[31].GetComponent<Rigidbody>().isKinematic = true;
                stops[14].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider7" && GameManager.Instance.i_CurrentLevel == 7)
            {
                // Level 7 follows the same pattern with cars 32 to 37, arrows 27 to 32 and stops
                // 15 to 17.
                cars[32].GetComponent<Rigidbody>().isKinematic = true;
                controls[2].GetComponent<Image>().sprite = carstree;
                Destroy(arrows[27]);
                stops[15].SetActive(false);
                Destroy(arrows[28]);
                cars[32].SetActive(false);
                stops[16].SetActive(true);
                arrows[29].SetActive(true);
                cars[33].SetActive(true);
                cars[34].SetActive(true);
                arrows[30].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[34].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[34]);
            }
            else if (collision.name == "Collider71" && GameManager.Instance.i_CurrentLevel == 7)
            {
                cars[34].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[29]);
                stops[16].SetActive(false);
                Destroy(arrows[30]);
                cars[34].SetActive(false);
                cars[35].SetActive(false);
                cars[36].SetActive(true);
                stops[17].SetActive(true);
                arrows[31].SetActive(true);
                cars[37].SetActive(true);
                arrows[32].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[37].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[37]);
            }
            else if (collision.name == "Collider72" && GameManager.Instance.i_CurrentLevel == 7)
            {
                cars[37].GetComponent<Rigidbody>().isKinematic = true;
                stops[17].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider4" && GameManager.Instance.i_CurrentLevel == 8)
            {
                // Level 8 reuses the objects of level 4's first checkpoint (cars 15 to 17, arrows
                // 9 to 12, stops 6 and 7). Here arrows[10] is only hidden from the map through its
                // KGFMapIcon instead of being destroyed.
                controls[2].GetComponent<Image>().sprite = carstree;
                cars[15].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[9]);
                stops[6].SetActive(false);
                arrows[10].GetComponent<KGFMapIcon>().SetVisibility(false);
                cars[15].SetActive(false);
                stops[7].SetActive(true);
                arrows[11].SetActive(true);
                cars[16].SetActive(true);
                cars[17].SetActive(true);
                arrows[12].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[17].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[17]);

            }
            else if (collision.name == "Collider41" && GameManager.Instance.i_CurrentLevel == 8)
            {
                // Level 8 departs from level 4 here: the sprite switches to shipstree and control
                // passes to cars[39] rather than cars[19].
                controls[2].GetComponent<Image>().sprite = shipstree;
                cars[16].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[11]);
                stops[7].SetActive(false);
                Destroy(arrows[12]);
                cars[17].SetActive(true);
                cars[38].SetActive(false);

                stops[18].SetActive(true);
                arrows[33].SetActive(true);
                cars[39].SetActive(true);
                // arrows[34] is revealed on the map through its map icon rather than by SetActive.
                arrows[34].GetComponent<KGFMapIcon>().SetVisibility(true);

                // cars[39] is placed at a fixed local position facing -90 degrees around y before
                // it takes over. It is made non-kinematic only after the camera and map are
                // retargeted, so physics can move it from there.
                cars[39].transform.localPosition = new Vector3(-3501, -78.15f, -750);
                cars[39].transform.localRotation = Quaternion.Euler(0, -90, 0);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[39].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[39]);
                cars[39].GetComponent<Rigidbody>().isKinematic = false;

            }
            else if (collision.name == "Collider42" && GameManager.Instance.i_CurrentLevel == 8)
            {
                // In level 8 Collider42 is an intermediate stage, whereas in level 4 it ends the
                // mission; Collider43 below is level 8's finish.
                cars[39].GetComponent<Rigidbody>().isKinematic = true;
                Destroy(arrows[33]);
                stops[18].SetActive(false);
                Destroy(arrows[34]);
                cars[39].SetActive(false);
                cars[40].SetActive(true);
                stops[19].SetActive(true);
                arrows[35].SetActive(true);
                cars[41].SetActive(true);
                arrows[36].SetActive(true);
                carcamer.GetComponent<RCCCarCamera>().playerCar = cars[41].transform;
                map.GetComponent<KGFMapSystem>().SetTarget(cars[41]);
            }
            else if (collision.name == "Collider43" && GameManager.Instance.i_CurrentLevel == 8)
            {
                cars[41].GetComponent<Rigidbody>().isKinematic = true;
                stops[19].SetActive(false);
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover || GameManager.Instance.time || GameManager.Instance.pause)
                {
                    return;
                }
                GameObject.Find("GamePlay").GetComponent<GameController>().ShowLevelCompleteDialog();
            }
            else if (collision.name == "Collider3" && GameManager.Instance.i_CurrentLevel == 8)
            {
                // Freezes the helicopter spawned as a prefab clone, found by its runtime name. It
                // and the object named 5 must exist and be active when this trigger fires, since
                // GameObject.Find skips inactive objects.
                GameObject.Find("HelicopterOH58(Clone)").GetComponent<Rigidbody>().isKinematic = true;
                // Removes only the KGFMapIcon component and leaves the object named 5 in the
                // scene.
                Destroy(GameObject.Find("5").GetComponent<KGFMapIcon>());
                // Deactivates this trigger itself so it cannot fire again while inactive.
                collision.gameObject.SetActive(false);
                GameManager.Instance.go_Level3.SetActive(false);
                GameObject.Find("GamePlay").GetComponent<GameController>().camercc();
            }
            else if (collision.name == "Collider82" && GameManager.Instance.i_CurrentLevel == 8)
            {
                // Unlike the other finishes, this sets GameManager.Instance.a to 3, checks only
                // gameover (time and pause are ignored), and calls ShowAnimation instead of the
                // level-complete dialog.
                GameManager.Instance.a = 3;
                GameObject.Find("Model_Truck").GetComponent<Rigidbody>().isKinematic = true;
                GameManager.Instance.gamewin = true;
                if (GameManager.Instance.gameover)
                {
                    return;
                }
                else
                {
                    GameObject.Find("GamePlay").GetComponent<GameController>().ShowAnimation();
                }
            }
        }
    }

    /// <summary>
    /// Invoked 3 seconds after Collider2 in level 2. It restores the controls, shows the next
    /// stage's plate, stop marker and arrows, and makes cars[3] the driven car.
    /// </summary>
    public void wait()
    {
        plate[1].SetActive(true);
        cars[2].SetActive(false);
        stops[1].SetActive(true);
        arrows[1].SetActive(true);
        arrows[3].SetActive(true);

        // These scales undo the zero scale set at the trigger; changing them here also changes the
        // size of the controls on screen.
        controls[0].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        controls[1].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        controls[2].transform.localScale = new Vector3(2, 2, 2);
        cars[3].SetActive(true);
        carcamer.GetComponent<RCCCarCamera>().playerCar = cars[3].transform;
        map.GetComponent<KGFMapSystem>().SetTarget(cars[3]);
    }

    /// <summary>
    /// Invoked 2 seconds after Collider21. It restores the controls, shows stops[2] and arrows 4
    /// and 5, and places the final level-2 car, cars[7], before pointing the camera and map at it.
    /// </summary>
    public void wait1()
    {
        stops[2].SetActive(true);
        arrows[4].SetActive(true);
        cars[6].SetActive(false);
        controls[0].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        controls[1].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        controls[2].transform.localScale = new Vector3(2, 2, 2);
        cars[7].SetActive(true);
        // The car is placed after it is activated. The position is local, so where it lands
        // depends on cars[7]'s parent transform.
        cars[7].transform.localPosition = new Vector3(116.07f, -59.67f, 197.27f);
        cars[7].transform.localRotation = Quaternion.Euler(0, -90, 0);
        arrows[5].SetActive(true);
        car.SetActive(true);
        carcamer.GetComponent<RCCCarCamera>().playerCar = cars[7].transform;
        map.GetComponent<KGFMapSystem>().SetTarget(cars[7]);
    }
}
