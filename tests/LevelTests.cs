/*
 * Plays Level 1 through the Player command interface and checks the driving controls, steering,
 * camera orbit, parking and failure flows, suspension forces, engine sound and timed scene
 * objects. Each test starts from the level the constructor loads. It then sends touch, set, send
 * and frames commands through the Run helper imported from MenuTests. Finally it reads component
 * state looked up by object name, or searches the text that the screen command returns.
 */
using System;
using UnityEngine;
using Xunit;
using static MenuTests;

// A level, played through the player's level scene and commands.
public class LevelTests {
  /// <summary>
  /// xUnit builds a new instance for every test, so each test begins with Level 1 loaded and one
  /// frame advanced.
  /// </summary>
  public LevelTests() {
    Player.Start();
    Run("load Level 1", "frames 1");
  }

  /// <summary>
  /// Looks the object up by name through Player.Find and returns its component of type T.
  /// </summary>
  static T Get<T>(string name) => Player.Find(name).GetComponent<T>();

  [Fact]
  public void PedalsAndGearDriveTheFrontWheels() {
    Bus_Script bus = Get<Bus_Script>("Loader");
    WheelCollider left = Get<WheelCollider>("FrontLeftWheel");
    // A touch at 1200,100 acts as the gas pedal and, after one frame, drives the front wheel with
    // no brake.
    Run("touch 0 began 1200 100", "frames 1");
    Assert.Equal(1, bus.gasInput);
    Assert.Equal(0, left.brakeTorque);
    Assert.True(left.motorTorque > 0);
    // Sliding the finger off to 900 before lifting it releases the gas, and the wheel falls back
    // to an idle brake torque of 5.
    Run("touch 0 moved 900 100", "touch 0 ended 900 100", "frames 1");
    Assert.Equal(0, bus.gasInput);
    Assert.Equal(5, left.brakeTorque);
    Assert.Equal(0, left.motorTorque);

    // The brake at 1080,100 takes effect at once, without a frames step, and lifting it after
    // sliding away clears the brake.
    Run("touch 1 began 1080 100");
    Assert.Equal(60, left.brakeTorque);
    Run("touch 1 moved 900 100", "touch 1 ended 900 100");
    Assert.Equal(0, left.brakeTorque);

    // A tap at 1200,250 switches the gear to reverse, so the same gas touch now gives negative
    // input and torque.
    Run("touch 2 began 1200 250", "touch 2 ended 1200 250", "touch 3 began 1200 100", "frames 1");
    Assert.Equal("transmissionReverse", Get<GUITexture>("Gear").texture.name);
    Assert.Equal(-1, bus.gasInput);
    Assert.True(left.motorTorque < 0);

    Run("set FrontLeftWheel rpm 100", "set FrontRightWheel rpm 300", "frames 1");
    // Engine RPM is expected to be the front wheels' average times the gear ratio: (100 + 300) / 2
    // = 200.
    Assert.Equal(200 * bus.GearRatio, bus.EngineRPM, 2);
  }

  [Fact]
  public void TouchWheelTurnsClampedSteersAndSpringsBack() {
    // Reloads the level with the wheel's rotation limit set to 180 before any input reaches it.
    Run("load Level 1", "set SteeringWheel MAX_ROTATION 180", "frames 10");
    TouchSteering wheel = Get<TouchSteering>("SteeringWheel");
    for (int step = 1; step <= 30; step++) {
      // Each step moves 15 degrees around a circle of radius 100 centred on 850,200, so 30 steps
      // drag the finger through 450 degrees, well past the 180 limit.
      double angle = step * 15 * Math.PI / 180;
      Run(FormattableString.Invariant($"touch 0 {(step == 1 ? "began" : "moved")} {850 + 100 * Math.Sin(angle):0} {200 + 100 * Math.Cos(angle):0}"));
    }
    Assert.Equal(1, wheel.normalizedTurn);
    Run("frames 1");
    // A fully turned wheel is expected to give a 30 degree steer angle on the next frame.
    Assert.Equal(30, Get<WheelCollider>("FrontRightWheel").steerAngle);

    // After release, 100 frames are allowed for the wheel to spring back to centre.
    Run("touch 0 ended 850 300", "frames 100");
    Assert.Equal(0, wheel.normalizedTurn);
  }

  [Fact]
  public void GuiWheelTurnsWithATouchAndResetsOnRelease() {
    // Dragging from 300,250 to 300,240 grabs the on-screen wheel; the screen text shows the held
    // flag, the turn value and the rotated texture.
    var screen = Run("touch 0 began 300 250", "touch 0 moved 300 240", "screen");
    Assert.Contains("label True", screen);
    Assert.Contains("label 0.18", screen);
    Assert.Contains("texture texture at 234,351 size 300x300 turned 65.4", screen);
    // A second touch on the gas pedal must not end the first touch's hold on the wheel.
    Assert.Contains("label True", Run("touch 1 began 1200 100", "touch 1 ended 1200 100", "screen"));

    screen = Run("touch 0 ended 300 240", "screen");
    Assert.Contains("label False", screen);
    // On release the turn label drops to 0 and the texture is no longer drawn rotated.
    Assert.Contains("label 0 at 600,30", screen);
    Assert.DoesNotContain("turned", screen);
    // Grabbing the wheel at a different point also turns it, which gives a different value.
    Assert.Contains("label 0.5076", Run("touch 0 began 60 240", "touch 0 moved 60 260", "screen"));
  }

  [Fact]
  public void SwipeOrbitsTheCameraWithinItsHeightsButNotFromTheControls() {
    Transform camera = Player.Find("MainCamera").transform, loader = Player.Find("Loader").transform;
    // A 100-pixel horizontal swipe in open screen space orbits the camera while its height stays
    // at 4.
    Run("touch 0 began 640 600", "touch 0 moved 740 600");
    Assert.Equal(-6.93, camera.position.x, 2);
    Assert.Equal(4, camera.position.y, 3);
    float distance = Vector3.Distance(camera.position, loader.position);
    // Moving the camera forward by its distance to the loader must land within 0.01 of it, so the
    // camera still looks at the loader.
    Assert.True(Vector3.Distance(camera.position + camera.forward * distance, loader.position) < 0.01f);

    var before = camera.position;
    // A vertical drag that would leave the allowed heights leaves the camera where it was.
    Run("touch 0 moved 740 800");
    Assert.Equal(before, camera.position);
    // Swipes that begin on the controls, at 1200,100 and 950,200, must not orbit the camera.
    Run("touch 0 ended 740 800", "touch 1 began 1200 100", "touch 1 moved 1210 150", "touch 1 ended 1210 150");
    Run("touch 2 began 950 200", "touch 2 moved 950 210");
    Assert.Equal(before, camera.position);
  }

  [Fact]
  public void FourCornersParkAndTheNextLevelOpens() {
    Parkingspace space = Get<Parkingspace>("ParkingSpace");
    // Three corners inside are not enough to park, and leaving with one of them lowers the count
    // back to 2.
    Run("send ParkingSpace OnTriggerEnter CornerFL", "send ParkingSpace OnTriggerEnter CornerFR", "send ParkingSpace OnTriggerEnter CornerRL");
    Assert.DoesNotContain("levelCompleteImage", Run("frames 1", "screen"));
    Run("send ParkingSpace OnTriggerExit CornerRL");
    Assert.Equal(2, space.parkingTriggerCount);

    // The fourth corner parks the vehicle: time is paused, the complete image is drawn and Level 2
    // is unlocked in PlayerPrefs.
    Run("send ParkingSpace OnTriggerEnter CornerRL", "send ParkingSpace OnTriggerEnter CornerRR");
    Assert.Equal(0, Time.timeScale);
    Assert.Contains("texture levelCompleteImage", Run("frames 1", "screen"));
    Assert.Equal(1, PlayerPrefs.GetInt("Level 2"));
    // The button at 640,550 loads Level 2 within 8 frames and restores the time scale.
    Assert.Contains("scene Level 2", Run("click 640 550", "frames 8"));
    Assert.Equal(1, Time.timeScale);
    // Back in the menu, the unlocked level now shows its own button in the level grid.
    Assert.Contains("button level2Btn", Run("load MainMenu", "send Menu acceptPolicy", "click 500 650", "screen"));
  }

  [Fact]
  public void HittingSomethingFailsAndRetryReloadsButNoHitIsIgnored() {
    // A collision with the ground is ignored, while one with a barrier fails the level.
    Assert.DoesNotContain("levelFailedImage", Run("send Loader OnCollisionEnter Ground", "frames 1", "screen"));
    Assert.Contains("texture levelFailedImage", Run("send Loader OnCollisionEnter Barrier", "frames 1", "screen"));
    Assert.Contains("scene Level 1", Run("click 640 550"));
  }

  [Fact]
  public void AntiRollBarPushesTheWheelsApartAndALiftedWheelIsFullyExtended() {
    Rigidbody body = Get<Rigidbody>("Loader");
    // Raising the front-left wheel pushes the body only sideways in torque, with no net vertical
    // force.
    Run("set FrontLeftWheel position -1,0.6,1.5", "frames 1");
    Assert.Equal(0, body.force.y, 2);
    Assert.Equal(-3333.33, body.torque.z, 0);

    // A wheel lifted further, out of contact, is expected to give an upward force as if fully
    // extended.
    Run("set FrontLeftWheel position -1,1.6,1.5", "frames 1");
    Assert.Equal(1666.67, body.force.y, 0);
  }

  [Fact]
  public void EnginePitchFollowsEngineRpmUpToTwo() {
    AudioSource audio = Get<AudioSource>("Loader");
    // Negative wheel RPM still raises the pitch above 1.
    Run("set FrontLeftWheel rpm -100", "set FrontRightWheel rpm -100", "frames 1");
    Assert.Equal(1 + 431 / 3000f, audio.pitch, 4);
    // A high wheel RPM caps the pitch at exactly 2.
    Run("set FrontLeftWheel rpm 2000", "set FrontRightWheel rpm 2000", "frames 1");
    Assert.Equal(2, audio.pitch);
  }

  [Fact]
  public void UpDownAnimationPlaysAtHalfSpeed() {
    Assert.Equal(0.5f, Get<Animation>("Marker")["UpDownAnimation"].speed);
  }

  [Fact]
  public void HintIsRemovedThreeSecondsAfterItStarts() {
    // The hint still exists after 148 frames and is gone 3 frames later.
    Run("frames 148");
    Assert.NotNull(Player.Find("Hint"));
    Assert.Contains("no object Hint", Run("frames 3", "print Hint"));
  }
}
