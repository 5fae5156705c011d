/*
 * Plays the helicopter levels and level 1's ring trail through the host's frame loop, and checks
 * what the scripts do by scene state alone. Build stages a level with the helicopter, its
 * Rigidbody and ring script, map icons on objects 1 to 3 and the convoy's movers switched off.
 * Tests then place objects, fire triggers through Play.Trigger and let time pass. The Rigidbody's
 * isKinematic shows that the helicopter is frozen, and the controller's dialogs show how the level
 * ended.
 */
using SWS;
using UnityEngine;
using Xunit;

public class HelicopterTests
{
    /// <summary>
    /// Build sets these again, so a test that builds twice reads the second level's controller and
    /// helicopter.
    /// </summary>
    GameController controller;
    GameObject heli;

    /// <summary>
    /// The helicopter with its ring script, the ring icons and the convoy's movers.
    /// </summary>
    void Build(int level)
    {
        controller = Play.Level(level);
        heli = Play.Obj("HelicopterOH58(Clone)");
        heli.AddComponent<Rigidbody>();
        heli.AddComponent<ring>();
        foreach (string name in new[] { "1", "2", "3" })
        {
            Play.Obj(name).AddComponent<KGFMapIcon>();
        }
        foreach (string name in new[] { "PoliceCar", "PoliceCar1", "RV_Bus", "Convey", "Ca", "Ca1" })
        {
            Play.Obj(name).AddComponent<splineMove>().enabled = false;
        }
        // AddComponent only calls Awake, and Start waits for this first frame, so every script is
        // set up before a test fires a trigger.
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// Find sees only active objects, so this lookup fails for a mover whose object is switched off
    /// or destroyed.
    /// </summary>
    static splineMove Mover(string name)
    {
        return GameObject.Find(name).GetComponent<splineMove>();
    }

    [Fact]
    public void ThreeRingsCompleteTheLevel()
    {
        Build(3);
        GameObject first = Play.Trigger(heli, "ring a", "ring");
        Play.Trigger(heli, "ring b", "ring1");
        // The object that Trigger returns for the first ring must be switched off and object 1
        // must have lost its KGFMapIcon, yet two rings do not complete the level.
        Assert.False(first.activeSelf);
        Assert.Null(GameObject.Find("1").GetComponent<KGFMapIcon>());
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
        Play.Trigger(heli, "ring c", "ring2");
        Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameManager.Instance.gamewin);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level5EscortStartsTheConvoyAndFallingBehindEndsTheLevel()
    {
        Build(5);
        GameObject police = GameObject.Find("PoliceCar1");
        // With the lead car here, the escort trigger must set the helicopter at (-476.57, 0, 208),
        // which is (-60, 0, 45) from the car, 75 units in all.
        police.transform.localPosition = new Vector3(-416.57f, 0, 163f);
        Play.Trigger(heli, "convey", "convey");
        Assert.True(Play.Near(heli.transform.localPosition, new Vector3(-476.57f, 0, 208f)));
        Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Mover("PoliceCar").enabled);
        // The helicopter is frozen for less than 1.6 s. The Convey mover is on by 4.1 s while
        // PoliceCar1 waits, and PoliceCar1 is on by 8.1 s, with no game over.
        Play.Seconds(1.6f);
        Assert.False(heli.GetComponent<Rigidbody>().isKinematic);
        Play.Seconds(2.5f);
        Assert.True(Mover("Convey").enabled);
        Assert.False(Mover("PoliceCar1").enabled);
        Play.Seconds(4f);
        Assert.True(Mover("PoliceCar1").enabled);
        Assert.False(GameManager.Instance.gameover);

        // The car now sits (30, 0, 25) from the escort spot, about 39 units. One 0.1 s frame must
        // end the level, open the level-over dialog and disable the pause button.
        police.transform.localPosition = new Vector3(-446.57f, 0, 233f);
        Engine.Frame(0.1f);
        Assert.True(GameManager.Instance.gameover);
        Assert.True(controller.go_LevelOverDialog.activeSelf);
        Assert.False(GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled);
    }

    [Fact]
    public void Level7EscortToleratesTheLagThatFailsLevel5()
    {
        Build(7);
        Play.Trigger(heli, "convey", "convey");
        Assert.True(Play.Near(heli.transform.localPosition, new Vector3(-343f, 0, 465.6f)));
        Assert.True(Mover("RV_Bus").enabled);
        // The bus sits (30, 0, 50) from the escort spot at (-343, 0, 465.6), about 58 units, and
        // this passes for a second. At (60, 0, 50), about 78 units, the level ends on the next
        // frame.
        GameObject.Find("RV_Bus").transform.localPosition = new Vector3(-313f, 0, 515.6f);
        Play.Seconds(1f);
        Assert.False(GameManager.Instance.gameover);
        GameObject.Find("RV_Bus").transform.localPosition = new Vector3(-283f, 0, 515.6f);
        Engine.Frame(0.1f);
        Assert.True(GameManager.Instance.gameover);
        Assert.True(controller.go_LevelOverDialog.activeSelf);
    }

    [Fact]
    public void LightSwitchesOnAndLeadsToTheSceneCamera()
    {
        foreach (int level in new[] { 4, 6 })
        {
            Build(level);
            // Level 6 uses the objects pok1 and Ca1, and level 4 uses pok and Ca.
            string suffix = level == 6 ? "1" : "";
            Light light = Play.Obj("pok" + suffix).AddComponent<Light>();
            light.enabled = false;
            Play.Trigger(heli, "light", "light");
            Assert.True(light.enabled);
            // About two seconds after the light turns on, this level's Ca mover is gone and the
            // other one remains. The helicopter is frozen, and go_Camer is on for level 4 or
            // go_Camer11 for level 6.
            Play.Seconds(2.1f);
            Assert.Null(GameObject.Find("Ca" + suffix).GetComponent<splineMove>());
            Assert.NotNull(GameObject.Find(level == 6 ? "Ca" : "Ca1").GetComponent<splineMove>());
            Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
            Assert.Equal(level != 6, controller.go_Camer.activeSelf);
            Assert.Equal(level == 6, controller.go_Camer11.activeSelf);
        }
    }

    [Fact]
    public void PassingRingsMovesTheArrowOnAndARingCountsOnce()
    {
        Play.Level(1);
        GameObject[] arrows = Play.Many("arrow", 4);
        // Arrows 1 and 2 start hidden, so the asserts can tell an arrow that a ring switches on
        // from one that was already shown.
        arrows[1].SetActive(false);
        arrows[2].SetActive(false);
        GameObject[] rings = Play.Many("ring", 2);
        foreach (GameObject ring in rings)
        {
            ring.tag = "point";
            ring.AddComponent<rings_collect>().arrows = arrows;
        }
        Engine.Frame(0.1f);
        Play.Trigger(rings[0], "bike", "Player");
        Assert.Null(GameObject.Find("arrow0"));
        Assert.True(arrows[1].activeSelf);
        // A second pass through the same ring must not count, so the count stays at 1 until the
        // other ring is passed.
        Play.Trigger(rings[0], "bike", "Player");
        Assert.Equal(1, GameManager.Instance.rings_collected);
        Play.Trigger(rings[1], "bike", "Player");
        Assert.Equal(2, GameManager.Instance.rings_collected);
        Assert.Null(GameObject.Find("arrow1"));
        Assert.True(arrows[2].activeSelf);
    }

    [Fact]
    public void ConvoyFinishHaltsTheConvoyAndCompletes()
    {
        Build(5);
        GameObject finish = Play.Obj("finish");
        finish.AddComponent<carsstop>();
        foreach (string name in new[] { "Convey", "PoliceCar1", "PoliceCar" })
        {
            // Each mover heads for (0, 0, 100) at 10 units a second, 1 unit per 0.1 s frame, so a
            // halted car shows as a position that stands still over a second.
            Mover(name).waypoints = new[] { new Vector3(0, 0, 100) };
            Mover(name).speed = 10;
            Mover(name).enabled = true;
        }
        Engine.Frame(0.1f);
        Play.Trigger(finish, "convoy", "ok");
        Vector3 convey = GameObject.Find("Convey").transform.position;
        Play.Seconds(1f);
        Assert.True(Play.Near(GameObject.Find("Convey").transform.position, convey));
        // The ok trigger halts Convey, sets PoliceCar1 at (-35.1, -4.25, -281.75), freezes the
        // helicopter and completes the level, while PoliceCar drives on until laststop.
        Assert.True(Play.Near(GameObject.Find("PoliceCar1").transform.localPosition, new Vector3(-35.1f, -4.25f, -281.75f)));
        Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
        Assert.True(GameObject.Find("PoliceCar").transform.position.z > 10);

        finish.GetComponent<carsstop>().laststop();
        Vector3 police = GameObject.Find("PoliceCar").transform.position;
        Play.Seconds(1f);
        Assert.True(Play.Near(GameObject.Find("PoliceCar").transform.position, police));

        Build(7);
        // With game over already set, the ok1 finish still freezes the helicopter and sets
        // gamewin, but it must not open the completion dialog.
        GameManager.Instance.gameover = true;
        Play.Obj("finish").AddComponent<carsstop>();
        Play.Trigger(GameObject.Find("finish"), "bus", "ok1");
        Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameManager.Instance.gamewin);
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
    }
}
