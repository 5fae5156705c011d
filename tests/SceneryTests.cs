/*
 * Each test builds a level scene with Play.Level, attaches one scenery script to new named
 * objects, advances time in 0.1-second frames and asserts positions, rotations, scales, activity
 * or materials. Play.Seconds rounds seconds times ten to a frame count, so 2.1 runs 21 frames.
 * Play.Level starts a new scene, so each loop pass inside a test begins with fresh objects.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class SceneryTests
{
    /// <summary>
    /// The gate and gatecol fields are set before any Engine.Frame runs, so the script's first
    /// frame already sees both.
    /// </summary>
    static gateopen Gate(int level)
    {
        Play.Level(level);
        gateopen script = Play.Obj("gate trigger").AddComponent<gateopen>();
        script.gate = Play.Obj("gate");
        script.gatecol = Play.Obj("gatecol");
        return script;
    }

    [Fact]
    public void GateOpensIsHeldAndCloses10SecondsAfterLeaving()
    {
        gateopen script = Gate(3);
        // A trigger tagged "Player" must leave the gate at 0 degrees; only the "open" tag swings
        // it.
        Play.Trigger(script.gameObject, "bike", "Player");
        Play.Seconds(1f);
        Assert.Equal(0f, script.gate.transform.localRotation.eulerAngles.x);

        GameObject car = Play.Trigger(script.gameObject, "car", "open");
        Play.Seconds(2.1f);
        Assert.Equal(270f, script.gate.transform.localRotation.eulerAngles.x, 2);
        // Twenty OnTriggerStay calls over two seconds must keep the gate at 270 degrees while the
        // car lingers.
        for (int frame = 0; frame < 20; frame++)
        {
            script.gameObject.SendMessage("OnTriggerStay", car.GetComponent<Collider>());
            Engine.Frame(0.1f);
        }
        Assert.Equal(270f, script.gate.transform.localRotation.eulerAngles.x, 2);

        script.gameObject.SendMessage("OnTriggerExit", car.GetComponent<Collider>());
        // After the exit the gate is still open at 9.5 s. At 11 s its x angle lies between 270 and
        // 360 because it is closing back towards 0. By 12.5 s it is at 0.
        Play.Seconds(9.5f);
        Assert.Equal(270f, script.gate.transform.localRotation.eulerAngles.x, 2);
        Play.Seconds(1.5f);
        Assert.InRange(script.gate.transform.localRotation.eulerAngles.x, 270.01f, 359.99f);
        Play.Seconds(1.5f);
        Assert.Equal(0f, script.gate.transform.localRotation.eulerAngles.x, 2);
    }

    [Fact]
    public void GateColliderFollowsTheLevelAndTheToggle()
    {
        // Level 1 puts gatecol at first and level 2 at second. On level 1 a moved collider stays
        // where it was moved. Level 2 restores second on every frame. wait2 swaps them, so level 1
        // goes to second and level 2 goes to first.
        Vector3 first = new Vector3(4.2f, -7.2f, 11f), second = new Vector3(-3.75f, -6.7f, 11.68f);
        foreach (int level in new[] { 1, 2 })
        {
            gateopen script = Gate(level);
            Engine.Frame(0.1f);
            Assert.True(Play.Near(script.gatecol.transform.localPosition, level == 1 ? first : second));
            script.gatecol.transform.localPosition = Vector3.zero;
            Engine.Frame(0.1f);
            Assert.True(Play.Near(script.gatecol.transform.localPosition, level == 1 ? Vector3.zero : second));
            script.wait2();
            Engine.Frame(0.1f);
            Assert.True(Play.Near(script.gatecol.transform.localPosition, level == 1 ? second : first));
        }
    }

    [Fact]
    public void RotorSpinsAroundYAt200DegreesASecondForEver()
    {
        Play.Level(5);
        GameObject rotor = Play.Obj("rotor");
        rotor.AddComponent<heli>();
        Play.Seconds(1f);
        float start = rotor.transform.eulerAngles.y;
        Play.Seconds(1f);
        // The rotor turns 200 degrees a second. The next 5.4 s are 54 frames, which is 1080
        // degrees or exactly three turns, so the angle returns to the same value.
        Assert.Equal((start + 200f) % 360f, rotor.transform.eulerAngles.y, 0);
        Play.Seconds(5.4f);
        Assert.Equal((start + 200f) % 360f, rotor.transform.eulerAngles.y, 0);
        Assert.Equal(0f, rotor.transform.eulerAngles.x);
    }

    [Fact]
    public void ResetTriggerPutsTheBikeBackAndHidesVollFor2Seconds()
    {
        Play.Level(1);
        reposition script = Play.Obj("rider").AddComponent<reposition>();
        script.bike = Play.Obj("bike");
        script.voll = Play.Obj("voll");
        // An untagged trigger leaves the bike at the origin; only the "reset" tag moves it, faces
        // it to 90 degrees and hides voll for 2 seconds.
        Play.Trigger(script.gameObject, "wall", "Untagged");
        Assert.True(Play.Near(script.bike.transform.localPosition, Vector3.zero));
        Play.Trigger(script.gameObject, "water", "reset");
        Assert.True(Play.Near(script.bike.transform.localPosition, new Vector3(-614.7f, -61.9f, 223f)));
        Assert.Equal(90f, script.bike.transform.eulerAngles.y, 3);
        Assert.False(script.voll.activeSelf);
        Play.Seconds(1.9f);
        Assert.False(script.voll.activeSelf);
        Play.Seconds(0.2f);
        Assert.True(script.voll.activeSelf);
    }

    [Fact]
    public void LightResetSwitchesPokOffAndPutsCar2Back()
    {
        Play.Level(4);
        Light light = Play.Obj("pok").AddComponent<Light>();
        GameObject car = Play.Obj("Car_2");
        // light1.check is static, so it is set here and is expected to be cleared by stop2.
        // Nothing links "pok" or "Car_2" to the stopper, so the test relies on their names.
        light1.check = true;
        Play.Obj("stopper").AddComponent<stop>().stop2();
        Assert.False(light.enabled);
        Assert.True(Play.Near(car.transform.localPosition, new Vector3(-122.94f, -48.50f, 464.2f)));
        Assert.False(light1.check);
    }

    [Fact]
    public void TagHintGrowsStays15SecondsAndShrinksOnceOnlyAndNeverOnLevel3()
    {
        foreach (int level in new[] { 1, 3 })
        {
            Play.Level(level);
            GameObject tag = Play.Obj("tag1");
            tag.transform.localScale = Vector3.zero;
            Play.Obj("hint").AddComponent<tagScrript>();
            // On level 1 tag1 grows to full size within 1.7 s, stays until about 16.6 s and is
            // back at zero by 17.8 s. It stays at zero afterwards. On level 3 it never grows, and
            // firsttimetag ends up true.
            Play.Seconds(1.7f);
            Assert.True(Play.Near(tag.transform.localScale, level == 3 ? Vector3.zero : Vector3.one));
            Assert.Equal(level == 3, GameManager.Instance.firsttimetag);
            Play.Seconds(14.9f);
            Assert.True(Play.Near(tag.transform.localScale, level == 3 ? Vector3.zero : Vector3.one));
            Play.Seconds(1.2f);
            Assert.True(Play.Near(tag.transform.localScale, Vector3.zero));
            Play.Seconds(3f);
            Assert.True(Play.Near(tag.transform.localScale, Vector3.zero));
        }
    }

    [Fact]
    public void RoadSurfaceGetsItsOwnCopyOfItsMaterialWithTheMarkersOpacity()
    {
        Play.Level(2);
        foreach (int type in new[] { 0, 1 })
        {
            GameObject marker = Play.Obj("marker");
            ObjectScript road = Play.Obj("road").AddComponent<ObjectScript>();
            road.materialType = type;
            road.surfaceOpacity = 0.3f;
            marker.AddComponent<MarkerScript>().objectScript = road;
            GameObject surface = Play.Obj("surface");
            surface.transform.parent = marker.transform;
            surface.AddComponent<MeshRenderer>();
            surface.AddComponent<SurfaceScript>();
            // For both material types the surface must get a clone of the Resources material
            // carrying surfaceOpacity as its alpha. The asset keeps alpha 1 and the same red
            // channel.
            Engine.Frame(0.1f);
            string name = type == 0 ? "surfaceMaterial" : "surfaceAlphaMaterial";
            Material asset = (Material)Resources.Load(name, typeof(Material));
            Material material = surface.GetComponent<MeshRenderer>().sharedMaterial;
            Assert.Equal(name + "(Clone)", material.name);
            Assert.NotSame(asset, material);
            Assert.Equal(0.3f, material.color.a);
            Assert.Equal(1f, asset.color.a);
            Assert.Equal(asset.color.r, material.color.r);
        }
    }

    [Fact]
    public void AdLoadFailureHoldsItsMessage()
    {
        // This only checks that the ad load failure arguments return the message they were given.
        Assert.Equal("no fill", new AdFailedToLoadEventArgs { Message = "no fill" }.Message);
    }
}
