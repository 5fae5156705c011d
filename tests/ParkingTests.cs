/*
 * Checks the checkDistance parking spot: each test builds a level and a bike, places spots with a
 * heading, then moves the bike and steps frames. The fill bar shows and grows only while the bike
 * is close enough and heads close enough to the spot's heading. Leaving the spot loses the
 * progress, and a full bar runs the level's ending, which differs between levels 1, 2 and 6.
 */
using UnityEngine;
using Xunit;

public class ParkingTests
{
    GameController controller;
    GameObject bike;

    /// <summary>
    /// A parking spot at the place with the heading, for the level's bike.
    /// </summary>
    checkDistance Spot(Vector3 place, float heading, string name = "spot", bool active = true)
    {
        // Both player and bike point at the same bike, so either reference the script uses
        // resolves to it.
        GameObject spot = Play.Obj(name, active);
        spot.transform.localPosition = place;
        spot.transform.localRotation = Quaternion.Euler(0, heading, 0);
        checkDistance stop = spot.AddComponent<checkDistance>();
        stop.player = bike;
        stop.bike = bike;
        stop.point = spot;
        Play.Fill(stop);
        // The Fill helper reads this sprite's ClipRect height as the bar's progress.
        stop.filling.AddComponent<tk2dClippedSprite>();
        return stop;
    }

    void Build(int level)
    {
        controller = Play.Level(level);
        bike = Play.Obj("Bike");
        // The Rigidbody lets the tests see the bike frozen through isKinematic.
        bike.AddComponent<Rigidbody>();
    }

    void Ride(Vector3 place, float heading)
    {
        // Moving the bike changes nothing until the next frame, so every Ride is followed by
        // Engine.Frame or Play.Seconds.
        bike.transform.localPosition = place;
        bike.transform.localRotation = Quaternion.Euler(0, heading, 0);
    }

    static float Fill(checkDistance stop)
    {
        return stop.filling.GetComponent<tk2dClippedSprite>().ClipRect.height;
    }

    [Fact]
    public void Level1AlignedInTheSpotFillsTheBarAndOpensTheDialog()
    {
        Build(1);
        // The spot faces 90 and the bike 95 at 1.5 units away. That 5 degree offset and that
        // distance are both inside the limits, so the bar shows and grows each frame.
        checkDistance stop = Spot(Vector3.zero, 90);
        Ride(new Vector3(1.5f, 0, 0), 95);
        Engine.Frame(0.1f);
        Assert.True(stop.bar.activeSelf);
        float first = Fill(stop);
        Engine.Frame(0.1f);
        Assert.True(Fill(stop) > first);
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
        // Another 0.5 s fills the bar to at least 1, which freezes the bike, records the win and
        // opens the dialog.
        Play.Seconds(0.5f);
        Assert.True(Fill(stop) >= 1f);
        Assert.True(bike.GetComponent<Rigidbody>().isKinematic);
        Assert.True(GameManager.Instance.gamewin);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void MisalignedOrFarAwayTheBarHidesAndItsProgressIsLost()
    {
        Build(1);
        checkDistance stop = Spot(Vector3.zero, 10);
        Ride(Vector3.zero, 10);
        Play.Seconds(0.3f);
        float aligned = Fill(stop);
        // Headings 20 and 0 are each 10 degrees off the spot's 10, and both hide the bar. Back at
        // 10 the fill is lower than before, so the progress was lost.
        Ride(Vector3.zero, 20);
        Engine.Frame(0.1f);
        Assert.False(stop.bar.activeSelf);
        Ride(Vector3.zero, 0);
        Engine.Frame(0.1f);
        Assert.False(stop.bar.activeSelf);
        Ride(Vector3.zero, 10);
        Engine.Frame(0.1f);
        Assert.True(Fill(stop) < aligned);

        Play.Seconds(0.2f);
        // The bar still shows at 2.5 units but hides at 3, so the distance limit lies between
        // them.
        Ride(new Vector3(2.5f, 0, 0), 10);
        Engine.Frame(0.1f);
        Assert.True(stop.bar.activeSelf);
        Ride(new Vector3(3f, 0, 0), 10);
        Engine.Frame(0.1f);
        Assert.False(stop.bar.activeSelf);
        Ride(Vector3.zero, 10);
        Engine.Frame(0.1f);
        Assert.True(Fill(stop) < aligned);
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level2SceneEndsOnceThoughTheBikeStaysInTheSpot()
    {
        Build(2);
        // Level2 and Walk Animation must exist before the ending runs.
        GameManager.Instance.go_Level2 = Play.Obj("Level2");
        Play.Obj("Walk Animation").AddComponent<Animation>();
        checkDistance stop = Spot(Vector3.zero, 0);
        Ride(Vector3.zero, 0);
        Play.Seconds(1f);
        Assert.True(stop.camer.activeSelf);
        // After 3.5 s more and one frame the scene ends even though the bike never leaves: camer
        // closes, person shows and the dialog opens.
        Play.Seconds(3.5f);
        Engine.Frame(0.05f);
        Assert.False(stop.camer.activeSelf);
        Assert.True(stop.person.activeSelf);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void Level6FirstStopPlaysItsSceneAndOpensTheSecondWhichCompletes()
    {
        Build(6);
        GameManager.Instance.go_Level6 = Play.Obj("Level6");
        Play.Obj("Walk Animation4").AddComponent<Animation>();
        Play.Obj("Walk Animation5").AddComponent<Animation>();
        checkDistance first = Spot(Vector3.zero, 0);
        // The second spot starts inactive under another name, so Find("spot") later sees only the
        // first. It sits in pointsss[0] for the first spot to reveal.
        first.pointsss[0] = Spot(new Vector3(50, 0, 0), 0, "next spot", false).gameObject;
        Ride(Vector3.zero, 0);
        Play.Seconds(1f);
        Assert.True(bike.GetComponent<Rigidbody>().isKinematic);
        Assert.False(GameManager.Instance.go_Level6.activeSelf);
        Assert.True(first.camer4.activeSelf);
        Assert.False(GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled);
        Assert.True(GameObject.Find("Walk Animation4").GetComponent<Animation>().isPlaying);
        Assert.True(Play.Near(first.race.transform.localScale, Vector3.zero));

        // The first scene ends without completing the level: the first spot is removed and the
        // bike, the pause button and race are restored.
        Play.Seconds(3.5f);
        Assert.Equal(2, GameManager.Instance.a);
        Assert.Null(GameObject.Find("spot"));
        Assert.True(first.pointsss[0].activeSelf);
        Assert.True(GameObject.Find("PauseBtn").GetComponent<tk2dButton>().enabled);
        Assert.False(bike.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Play.Near(first.race.transform.localScale, Vector3.one));
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);

        // Parking in the second spot plays its own scene, and the dialog opens only after a
        // further 3 s.
        Ride(new Vector3(50, 0, 0), 0);
        Play.Seconds(1f);
        Assert.True(GameObject.Find("Walk Animation5").GetComponent<Animation>().isPlaying);
        Assert.False(controller.go_LevelCompleteDialog.activeSelf);
        Play.Seconds(3f);
        Assert.True(controller.go_LevelCompleteDialog.activeSelf);
    }
}
