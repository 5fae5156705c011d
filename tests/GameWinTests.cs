/*
 * Checks the GameWin checkpoint script on levels 1, 2 and 8. Each test builds a player that
 * carries the script and every object its steps reference, then fires named triggers and advances
 * time. Every test calls Build first, and xUnit makes a fresh instance per test, so controller and
 * win always belong to the current level. The assertions read shared GameManager.Instance flags
 * such as gamewin, b_IsDialogOpened, pause and gameover. Those flags are set before the trigger
 * whose branch they steer.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameWinTests
{
    GameController controller;
    GameWin win;

    /// <summary>
    /// The level's checkpoint script on the player's car, with every car, arrow, stop, plate and
    /// control that its steps name.
    /// </summary>
    void Build(int level)
    {
        // The array sizes (42 cars, 37 arrows, 20 stops, 2 plates, 3 controls) must cover the
        // highest index any level's step touches, such as cars[41] and stops[19] in level 8.
        controller = Play.Level(level);
        GameObject player = Play.Obj("Player");
        win = player.AddComponent<GameWin>();
        win.cars = Play.Many("car", 42);
        win.arrows = Play.Many("arrow", 37);
        win.stops = Play.Many("stop", 20);
        win.plate = Play.Many("plate", 2);
        win.controls = Play.Many("control", 3);
        // Cars get a Rigidbody so their freezing can be read through isKinematic, arrows get a
        // KGFMapIcon so their visibility can be read, and controls get an Image so their sprite
        // swap can be read.
        foreach (GameObject car in win.cars)
        {
            car.AddComponent<Rigidbody>();
        }
        foreach (GameObject arrow in win.arrows)
        {
            arrow.AddComponent<KGFMapIcon>();
        }
        foreach (GameObject control in win.controls)
        {
            control.AddComponent<Image>();
        }
        win.up = Play.Obj("up");
        win.carcamer = Play.Obj("carcamer");
        win.carcamer.AddComponent<RCCCarCamera>();
        win.map = Play.Obj("map");
        win.map.AddComponent<KGFMapSystem>();
        // The car object starts inactive, and level 2's last stage is expected to switch it on.
        win.car = Play.Obj("car", false);
        // Two distinct Sprite instances let Assert.Same tell which one a control received.
        win.shipstree = new Sprite();
        win.carstree = new Sprite();
        // The finish asserts look Model_Truck up by name, so it must exist and carry a Rigidbody.
        Play.Obj("Model_Truck").AddComponent<Rigidbody>();
        // One 0.1 s frame runs before any trigger fires.
        Engine.Frame(0.1f);
    }

    bool Driven(int car)
    {
        // A car counts as driven only when all three agree: it is active, the car camera follows
        // its transform and the map targets it. A hand-over that misses any one of them fails.
        return win.cars[car].activeSelf && win.carcamer.GetComponent<RCCCarCamera>().playerCar == win.cars[car].transform
            && win.map.GetComponent<KGFMapSystem>().target == win.cars[car];
    }

    [Fact]
    public void Level1FinishFreezesTheTruckAndOpensTheDialog()
    {
        Build(1);
        Play.Trigger(win.gameObject, "Collider1", "MissionCollider");
        Assert.True(GameObject.Find("Model_Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameManager.Instance.gamewin);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
        Assert.True(GameManager.Instance.b_IsDialogOpened);
    }

    [Fact]
    public void FinishIsHeldBackWhilePausedAndOtherTriggersOnlyClearTheDialogFlag()
    {
        Build(1);
        // The dialog flag is set first so the test can see the Untagged trigger clear it.
        GameManager.Instance.b_IsDialogOpened = true;
        Play.Trigger(win.gameObject, "Collider1", "Untagged");
        Assert.False(GameManager.Instance.b_IsDialogOpened);
        Assert.False(GameManager.Instance.gamewin);
        // Collider2 belongs to a level 2 stage, so in level 1 it leaves cars[0] active.
        Play.Trigger(win.gameObject, "Collider2", "MissionCollider");
        Assert.True(win.cars[0].activeSelf);

        // With pause set, the finish still records gamewin but keeps the dialog closed.
        GameManager.Instance.pause = true;
        Play.Trigger(win.gameObject, "Collider1", "MissionCollider");
        Assert.True(GameManager.Instance.gamewin);
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level2RunsItsStagesThroughTheTweenAndTheInvokes()
    {
        Build(2);
        Play.Trigger(win.gameObject, "Collider2", "MissionCollider");
        Assert.True(win.cars[0].GetComponent<Rigidbody>().isKinematic);
        Assert.False(win.cars[0].activeSelf);
        Assert.True(win.cars[1].activeSelf);
        Assert.Null(GameObject.Find("arrow0"));
        Assert.True(Play.Near(win.controls[0].transform.localScale, Vector3.zero));

        // At 1.5 s the up object is still moving (z between 0.1 and 1.4) and car 3 is not yet
        // driven. By 3.1 s z has reached 1.5 and the hand-over to car 3 has run.
        Play.Seconds(1.5f);
        Assert.InRange(win.up.transform.localPosition.z, 0.1f, 1.4f);
        Assert.False(Driven(3));
        Play.Seconds(1.6f);
        Assert.Equal(1.5f, win.up.transform.localPosition.z, 3);
        Assert.True(Driven(3));
        Assert.True(win.stops[1].activeSelf);
        Assert.True(Play.Near(win.controls[2].transform.localScale, new Vector3(2, 2, 2)));

        // Collider21 swaps car 3 for car 5 at once. After 2.1 s more, car 7 is driven from its
        // fixed position and the car object is shown.
        Play.Trigger(win.gameObject, "Collider21", "MissionCollider");
        Assert.False(win.cars[3].activeSelf);
        Assert.True(win.cars[5].activeSelf);
        Play.Seconds(2.1f);
        Assert.True(Driven(7));
        Assert.True(Play.Near(win.cars[7].transform.localPosition, new Vector3(116.07f, -59.67f, 197.27f)));
        Assert.True(win.car.activeSelf);

        // Collider22 is the last level 2 stage: it freezes car 7 and opens the dialog.
        Play.Trigger(win.gameObject, "Collider22", "MissionCollider");
        Assert.True(win.cars[7].GetComponent<Rigidbody>().isKinematic);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level8HandsOverToItsOwnCarsAndFinishesWithTheDrivenOne()
    {
        Build(8);
        // Arrow 34 is hidden and car 39 is frozen beforehand, so the test can see Collider41 show
        // the arrow and release the car.
        win.arrows[34].GetComponent<KGFMapIcon>().SetVisibility(false);
        win.cars[39].GetComponent<Rigidbody>().isKinematic = true;
        Play.Trigger(win.gameObject, "Collider41", "MissionCollider");
        Assert.Same(win.shipstree, win.controls[2].GetComponent<Image>().sprite);
        Assert.True(Driven(39));
        Assert.True(Play.Near(win.cars[39].transform.localPosition, new Vector3(-3501, -78.15f, -750)));
        Assert.Equal(270f, win.cars[39].transform.eulerAngles.y, 3);
        Assert.False(win.cars[39].GetComponent<Rigidbody>().isKinematic);
        Assert.True(win.arrows[34].GetComponent<KGFMapIcon>().visible);

        // Collider42 hands over to car 41. Collider43 then ends the level, freeing car 25 and
        // swapping stops[19] for stops[11].
        Play.Trigger(win.gameObject, "Collider42", "MissionCollider");
        Assert.True(Driven(41));
        Assert.True(win.stops[19].activeSelf);
        Play.Trigger(win.gameObject, "Collider43", "MissionCollider");
        Assert.True(win.cars[41].GetComponent<Rigidbody>().isKinematic);
        Assert.False(win.stops[19].activeSelf);
        Assert.False(win.cars[25].GetComponent<Rigidbody>().isKinematic);
        Assert.True(win.stops[11].activeSelf);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level8HelicopterStageSwitchesCamerasAndTheTruckStagePlaysTheEnding()
    {
        Build(8);
        // The Collider3 step looks up the helicopter, the object named 5 and Level3, so they must
        // be made before it fires.
        GameObject heli = Play.Obj("HelicopterOH58(Clone)");
        heli.AddComponent<Rigidbody>();
        Play.Obj("5").AddComponent<KGFMapIcon>();
        GameManager.Instance.go_Level3 = Play.Obj("Level3");
        // Play.Trigger returns the collider object, and the step is expected to deactivate it.
        GameObject collider3 = Play.Trigger(win.gameObject, "Collider3", "MissionCollider");
        Assert.True(heli.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(GameObject.Find("5").GetComponent<KGFMapIcon>());
        Assert.False(collider3.activeSelf);
        Assert.False(GameManager.Instance.go_Level3.activeSelf);
        Assert.True(controller.go_Camercc.activeSelf);

        // With gameover set, Collider82 leaves the end animation stopped. Once it is cleared, the
        // same trigger sets a to 3, freezes the truck and plays the animation.
        GameManager.Instance.gameover = true;
        Play.Trigger(win.gameObject, "Collider82", "MissionCollider");
        Assert.False(controller.go_EndAnimation.GetComponent<Animation>().isPlaying);
        GameManager.Instance.gameover = false;
        Play.Trigger(win.gameObject, "Collider82", "MissionCollider");
        Assert.Equal(3, GameManager.Instance.a);
        Assert.True(GameObject.Find("Model_Truck").GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameManager.Instance.gamewin);
        Assert.True(controller.go_EndAnimation.GetComponent<Animation>().isPlaying);
    }
}
