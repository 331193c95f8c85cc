/*
 * Drives the machines of the Game scene by drag, release, touch and part commands, and reads
 * angles, flags and objects through GameManager.Instance. It covers the excavator joints and their
 * sound, loading and dropping snow, the slider resetter, the truck door and trailer, and the
 * camera toggle. It also covers the scrolling belt, the walker and lion, car parking, the fading
 * truck load and the plane level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests
{
    static GameManager Game { get { return GameManager.Instance; } }

    static float Angle(string name, int axis)
    {
        var a = Engine.Find(name).transform.localEulerAngles;
        float v = axis == 0 ? a.x : a.y;
        // Folds an angle in 0..360 into -180..180, so 350 reads as -10; any axis but 0 reads y.
        return v > 180 ? v - 360 : v;
    }

    [Fact]
    public void ExcavatorPartsMoveOnlyWhileTheirFlagIsSetWithinTheirRangesAndRunTheSound()
    {
        GameTests.Level(3, 3, "press Close", "drag Body 1", "wait 1");
        // After 1 s of dragging, the body has turned 24 to 25 degrees; by 5 s it stops at 90, with
        // a little overshoot allowed, and its sound goes off. Release clears the flag, so setting
        // the slider to 0 afterwards moves nothing.
        Assert.InRange(Angle("BodyPart", 1), 24, 25);
        Assert.True(Play.Active("ExcavatorSound"));
        Play.Do("wait 4");
        Assert.InRange(Angle("BodyPart", 1), 90, 90.4f);
        Assert.False(Play.Active("ExcavatorSound"));
        Play.Do("release Body");
        Play.Get<Slider>("Body").value = 0;
        Play.Do("wait 1");
        Assert.InRange(Angle("BodyPart", 1), 90, 90.4f);
    }

    [Fact]
    public void ADropWithTheBucketDownLoadedAndAtTheFinishPointCountsAnObjectiveAfterTwoAndAHalfSeconds()
    {
        GameTests.Level(3, 3, "press Close", "touch Bucket Snow", "drag Hand 0", "wait 0.6");
        Assert.True(Game.Exc_Down && Game.inHand);
        Assert.False(Play.Active("SnowParticle"));
        Play.Do("touch Bucket FinishPoint");
        Assert.True(Play.Active("SnowParticle"));
        // The drop empties the bucket at once, but the objective is counted only between 2.4 and
        // 2.6 s later. Counting lowers Objectives from 0 to -1.
        Assert.False(Play.Active("BucketSnow") || Game.inHand);
        Play.Do("wait 2.4");
        Assert.Equal(0, Game.Objectives);
        Play.Do("wait 0.2");
        Assert.False(Play.Active("SnowParticle"));
        Assert.Equal(-1, Game.Objectives);
    }

    [Fact]
    public void TheResetterSnapsItsSliderBackAndClearsTheFlags()
    {
        GameTests.Level(3, 3, "press Close", "drag Elbow 1");
        Assert.True(Game.Exc_Elbow && Play.Active("ExcavatorSound"));
        Play.Do("release Elbow");
        Assert.Equal(0.5f, Play.Get<Slider>("Elbow").value);
        // Release puts the slider back at its middle value of 0.5 and clears all six move flags,
        // not just Elbow's.
        Assert.False(Game.Exc_Body || Game.Exc_Elbow || Game.Exc_Arm || Game.Exc_Hands || Game.Truck_Door || Game.Truck_Trailer);
        Assert.False(Play.Active("ExcavatorSound"));
    }

    [Fact]
    public void TheBucketPicksUpSnowOnlyWhenEmptyAndTheFinishAreaIsEnteredAndLeft()
    {
        GameTests.Level(3, 3, "press Close");
        Game.inHand = true;
        Play.Do("touch Bucket Snow");
        // With the bucket already full, the snow stays; once the bucket is empty, the same touch
        // removes Snow and fills the bucket.
        Assert.True(Play.Active("Snow"));
        Assert.False(Play.Active("BucketSnow"));
        Game.inHand = false;
        Play.Do("touch Bucket Snow");
        Assert.Null(Engine.Find("Snow"));
        Assert.True(Play.Active("BucketSnow") && Game.inHand);
        Play.Do("touch Bucket FinishPoint");
        Assert.True(Game.At_location);
        Play.Do("part Bucket FinishPoint");
        Assert.False(Game.At_location);
    }

    [Fact]
    public void SnowCheckLosesOnTheGroundAndCountsTheDropPointOnce()
    {
        GameTests.Level(3, 3, "press Close", "touch SnowLoad Ground");
        Assert.Equal("Loose", Game.GameStatus);
        Play.Do("touch SnowLoad DropPoint", "touch SnowLoad DropPoint");
        // The second touch of DropPoint doesn't count again, so Objectives stays at -1.
        Assert.Equal(-1, Game.Objectives);
    }

    [Fact]
    public void TheTrucksDoorDropsAndTheTippedTrailerSwapsTheLoadOnlyOnLevel4()
    {
        foreach (int level in new[] { 4, 5 })
        {
            // Both rounds open level 4. The Level preference is changed mid-scene before the tip,
            // so the swap reads it at tip time: 4 swaps the load and 5 doesn't.
            GameTests.Level(4, 4, "press Close", "drag Trailer 0", "wait 0.5");
            Assert.False(Play.Active("TruckSnow2"));
            Play.Do("release Trailer", "drag Door 1", "wait 2");
            Assert.InRange(Angle("DoorPart", 0), -90, -89);
            Assert.True(Game.DoorDown);
            Preferences.Instance.Level = level;
            Play.Do("release Door", "drag Door 0", "wait 0.5", "release Door");
            // Half a second of drag 0 brings the door from about -90 up to between -60 and -55, a
            // turn of roughly 30 to 35 degrees.
            Assert.InRange(Angle("DoorPart", 0), -60, -55);
            Play.Do("drag Trailer 0", "wait 3");
            Assert.InRange(Angle("TrailerPart", 0), -45.3f, -45);
            Assert.Equal(level == 4, Play.Active("TruckSnow2"));
            Assert.Equal(level != 4, Play.Active("TruckSnow1"));
        }
    }

    [Fact]
    public void TheCameraToggleSwitchesToTheOrbitAndBackWithItsSprite()
    {
        GameTests.Level(3, 3, "press Close", "press CameraButton", "wait 0.1");
        Assert.True(Game.Exc_Camera && Play.Get<RCCCamManager>("MainCamera").useOrbitCamera);
        Assert.Equal("Excavator", Play.Get<RCCCameraOrbit>("MainCamera").target.name);
        Assert.False(Play.Get<RCCCarCamera>("MainCamera").enabled);
        Assert.Equal("OrbitView", Play.Get<Image>("CameraButton").sprite.name);
        Play.Do("press CameraButton", "wait 0.1");
        Assert.False(Game.Exc_Camera || Play.Get<RCCCamManager>("MainCamera").useOrbitCamera);
        Assert.Null(Play.Get<RCCCameraOrbit>("MainCamera").target);
        Assert.Equal("CarView", Play.Get<Image>("CameraButton").sprite.name);
    }

    [Fact]
    public void TheTextureScrollsOnlyWhileHeld()
    {
        GameTests.Level(4, 4, "press Close", "wait 1");
        var material = Play.Get<Renderer>("Belt").material;
        Assert.Equal(0, material.mainTextureOffset.x);
        Play.Do("drag Move", "wait 1");
        Assert.Equal(Time.time * 0.5f, material.mainTextureOffset.x, 3);
        Play.Do("release Move", "wait 1");
        // While held, the offset tracks Time.time * 0.5. After 1 s released, it has stopped: it
        // stays at least 0.4 below that figure and above 0.9.
        Assert.InRange(material.mainTextureOffset.x, 0.9f, Time.time * 0.5f - 0.4f);
    }

    [Fact]
    public void TheWalkerAndTheLionTurnWhenTheirRayHitsAndTheLionHitByThePlayerCarFailsTheLevel()
    {
        GameTests.Level(8, 8, "press Close");
        foreach (var name in new[] { "Walker", "Lion" })
        {
            float heading = Angle(name, 1);
            Play.Do("wait 0.02");
            // A turn of 90 or 270 degrees gives 90 modulo 180. For example, from 170 to 260, which
            // Angle reads as -100, the difference is 270, which gives 90.
            Assert.Equal(90, System.Math.Abs(Angle(name, 1) - heading) % 180, 2);
            // With the walls off, the heading holds for 0.5 s.
            Engine.Find(name + "Walls").SetActive(false);
            heading = Angle(name, 1);
            Play.Do("wait 0.5");
            Assert.Equal(heading, Angle(name, 1));
        }
        var at = Engine.Find("Lion").transform.position;
        Play.Do("touch PlayerCar Lion");
        Assert.Null(Engine.Find("Lion"));
        // Instantiate names the copy with (Clone) and places it at the lion's position.
        Assert.Equal(at, Engine.Find("LionRagdoll(Clone)").transform.position);
        Assert.True(Play.Active("LevelFailed"));
    }

    [Fact]
    public void CarParkingSwapsTheCarsAtP1()
    {
        GameTests.Level(5, 5, "press Close", "touch PlayerCar P1");
        Assert.True(Play.Active("Car1") && Play.Active("Car2Dummy") && Play.Active("Finish"));
        Assert.False(Play.Active("Car1Dummy") || Play.Active("Car2"));
    }

    [Fact]
    public void TruckLoadFadesSwapsTheMachineInAndPointsTheCameraAtIt()
    {
        GameTests.Level(6, 6, "press Close", "touch PlayerCar P1", "wait 0.5");
        var overlay = Play.Get<Image>("Overlay");
        // At 0.5 s the overlay is about half faded in; it is full at 1.1 s and clear again 2 s
        // later. Meanwhile the camera turns to Look at distance 19 and height 12.
        Assert.InRange(overlay.color.a, 0.45f, 0.55f);
        Assert.True(Play.Get<Rigidbody>("PlayerCar").isKinematic);
        Assert.True(Play.Active("ParkingArea"));
        Play.Do("wait 0.6");
        Assert.Equal(1, overlay.color.a);
        Assert.False(Play.Get<Rigidbody>("Machine").isKinematic);
        Assert.False(Play.Active("ParkingArea") || Play.Active("Arrow"));
        var camera = Play.Get<RCCCarCamera>("MainCamera");
        Assert.Equal("Look", camera.playerCar.name);
        Assert.Equal(new float[] { 19, 12 }, new[] { camera.distance, camera.height });
        Play.Do("wait 2");
        Assert.Equal(0, overlay.color.a);
    }

    [Fact]
    public void RoadBreaksThePlaneStopsAndThePropsTurn()
    {
        GameTests.Level(9, 9, "press Close", "touch RoadBreaker Road", "touch Plane planestopcolider", "wait 1");
        Assert.Equal("BrokenRoad", Play.Get<Renderer>("Road").material.name);
        Assert.Equal(100, Play.Get<Rigidbody>("Plane").mass);
        Assert.Equal(94.5, Angle("Propeller", 1), 2);
        // Angle folds the propeller's y, while the tower's eulerAngles.y is read raw, as 270
        // rather than -90.
        Assert.Equal(270, Engine.Find("Tower").transform.eulerAngles.y, 2);
    }
}
