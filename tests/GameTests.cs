/*
 * Each fact builds a Host on a scene, drives it with Host.Run commands and checks the text that
 * Show returns or the scripts' static fields. A frame adds 1/60 s times timeScale, so at timeScale
 * 1 sixty frames make one second. Every command other than frames still runs one frame, and Host
 * keeps its frame count across scene loads. xUnit makes a new instance for each fact, so the
 * constructor runs before every one.
 */
using UnityEngine;
using Xunit;

// Each feature of the game played through the scene that example/ builds, with its commands.
public class GameTests
{
  public GameTests()
  {
    // A new run starts the scripts' static values as declared; the engine's are reset by Host.
    Timer.stop = true;
    slider.rev = 1;
    touching1.touching = true;
    CarControleScript.maxTorque = 50;
  }

  [Fact]
  public void WheelTurnsWithTheFingerAndHidesWithThePanels()
  {
    var host = new Host("Level1.1");
    // The touch points lie about 87 to 92 pixels from (158, 163), so each Moved step turns the
    // finger a quarter turn around it.
    host.Run("touch 0 Began 158 250");
    Assert.Contains("texture wheel 90°", host.Run("touch 0 Moved 250 163"));
    Assert.DoesNotContain("texture wheel", host.Run("press collision pause"));
  }

  [Fact]
  public void WheelClampsAtFullTurnAndSpringsBackWhenLetGo()
  {
    var host = new Host("Level1.1");
    host.Run("touch 0 Began 159 250");
    // Five quarter turns, 450° in all, yet GetAngle stops at 1.
    foreach (var point in new[] { "250 163", "159 76", "66 163", "157 250", "250 163" }) host.Run("touch 0 Moved " + point);
    Assert.Equal(1, wheel.GetAngle());
    host.Run("touch 0 Ended 250 163");
    host.Run("frames 30");
    // About half a second after the finger is lifted, the wheel is partway back; by about one
    // second it reads 0.
    Assert.InRange(wheel.GetAngle(), 0.1F, 0.9F);
    host.Run("frames 30");
    Assert.Equal(0, wheel.GetAngle());
  }

  [Fact]
  public void ControlsReachTheWheelColliders()
  {
    var host = new Host("Level1.1");
    host.Run("touch 0 Began 158 250");
    host.Run("touch 0 Moved 250 163");
    var screen = host.Run("press touching1 speed");
    // Steer 7.5 is CarControleScript's 30° times a GetAngle of 0.25 after the quarter turn; torque
    // 50 is maxTorque 50 times slider.rev 1.
    Assert.Contains("front right: steer 7.5, torque 0, brake 0", screen);
    Assert.Contains("rear left: steer 0, torque 50, brake 0", screen);
    // Torque -80 from maxTorque 50 means slide 0 leaves slider.rev at -1.6.
    Assert.Contains("rear right: steer 0, torque -80", host.Run("press slider slide 0"));
    // Five parts from Split mean four wheel lines with brake 100, one per wheel.
    Assert.Equal(5, host.Run("press touching1 brake").Split("brake 100").Length);
    Assert.Contains("rear left: steer 0, torque 0", host.Run("press touching1 speeddown"));
  }

  [Fact]
  public void ElapsedTimeShowsMinutesAndSeconds()
  {
    // 3930 frames are 65.5 s at timeScale 1, shown as 1:05.
    Assert.Contains("time: 1:05", new Host("Level1.1").Run("frames 3930"));
  }

  [Fact]
  public void CountdownShowsTheLastFiveSecondsThenEndsTheRace()
  {
    var host = new Host("Level1.1");
    host.Run("press slider slide 0");
    // 6880 frames are about 114.7 s at timeScale 1 with no box; 140 more reach 117 s.
    Assert.DoesNotContain("box", host.Run("frames 6880"));
    Assert.Contains("box 3", host.Run("frames 140"));
    // The newline makes music the only thing playing.
    Assert.Contains("playing: music\n", host.Run("frames 190"));
    Assert.True(collision.hide);
    Assert.Equal(1, slider.rev);
    host.Run("key Escape");
    Assert.DoesNotContain("texture wheel", host.Run("press collision No"));
    host.Run("click 40 40");
    Assert.Contains("texture wheel", host.Run("frames 1"));
  }

  [Fact]
  public void CrashingIntoACubeFreezesTheGame()
  {
    var host = new Host("Level1.1");
    var screen = host.Run("hit rock cube");
    Assert.Contains("shown: crashpanel", screen);
    Assert.Contains("timeScale 0", screen);
    Assert.Contains("playing: music crush", screen);
  }

  [Fact]
  public void WinningUnlocksTheNextLevelThenFreezes()
  {
    var host = new Host("Level1.1");
    var screen = host.Run("hit win");
    Assert.Contains("shown: winpanel", screen);
    Assert.Equal(1, PlayerPrefs.ints["Level1:2"]);
    // The hit ran one frame, so time still runs at frame 11 and has stopped by frame 14.
    Assert.Contains("timeScale 1", host.Run("frames 10"));
    Assert.Contains("timeScale 0", host.Run("frames 3"));
  }

  [Fact]
  public void WinningTheLastLevelUnlocksNothing()
  {
    // With LockLevel.levels at 4, Level1.4 unlocks nothing; Host's constructor empties PlayerPrefs
    // first, so any key would have come from this win.
    new Host("Level1.4").Run("hit win");
    Assert.Empty(PlayerPrefs.ints);
  }

  [Fact]
  public void PauseAndResume()
  {
    var host = new Host("Level1.1");
    var screen = host.Run("press collision pause");
    Assert.Contains("shown: pausepanel mcam", screen);
    Assert.Contains("timeScale 0", screen);
    screen = host.Run("press collision resume");
    Assert.Contains("shown: crashed mcam", screen);
    Assert.Contains("texture wheel", screen);
    Assert.Contains("playing: car music", screen);
  }

  [Fact]
  public void EscapeInARaceAsksBeforeQuitting()
  {
    var host = new Host("Level1.1");
    var screen = host.Run("key Escape");
    Assert.Contains("shown: quitpanel mcam", screen);
    Assert.Contains("timeScale 0", screen);
    // The added newline lets "quit\n" match only a last line that is exactly quit, not the
    // quitpanel name.
    Assert.DoesNotContain("quit\n", screen + "\n");
    Assert.EndsWith("quit", host.Run("press collision yes"));
  }

  [Fact]
  public void NoReopensPauseBeforeCrashBeforeTheRace()
  {
    var host = new Host("Level1.1");
    host.Run("key Escape");
    Assert.Contains("shown: crashed mcam", host.Run("press collision No"));
    host.Run("hit rock cube");
    host.Run("key Escape");
    // The newline joins Show's first two lines, so this checks that time is frozen and that
    // crashpanel and mcam are the only objects shown.
    Assert.Contains("timeScale 0\nshown: crashpanel mcam", host.Run("press collision No"));
    host.Run("press collision pause");
    host.Run("key Escape");
    var screen = host.Run("press collision No");
    Assert.Contains("timeScale 0\nshown: pausepanel mcam", screen);
    Assert.Contains("playing: music\n", screen);
    host = new Host("Level1.1");
    host.Run("hit win");
    host.Run("frames 20");
    host.Run("key Escape");
    Assert.Contains("shown: winpanel mcam", host.Run("press collision No"));
  }

  [Fact]
  public void LeavingARaceLoadsTheLevelTheMenuOrTheWorld()
  {
    var host = new Host("Level1.1");
    host.Run("hit rock cube");
    var screen = host.Run("press collision restart");
    // Frame 2 counts the hit and the press, since Load does not reset the frame count.
    Assert.StartsWith("Level1.1, frame 2, timeScale 1", screen);
    Assert.DoesNotContain("crashpanel", screen);
    Assert.StartsWith("main menu", host.Run("press collision mainmenue"));
    Assert.StartsWith("World1", new Host("Level1.1").Run("press collision world11"));
  }

  [Fact]
  public void CameraCyclesThroughTheThree()
  {
    var host = new Host("Level1.1");
    Assert.Contains("shown: crashed cam1\n", host.Run("press collision cameraposition"));
    Assert.Contains("shown: crashed cam2\n", host.Run("press collision cameraposition"));
    Assert.Contains("shown: crashed mcam\n", host.Run("press collision cameraposition"));
  }

  [Fact]
  public void FinishLineOffersRestartGame()
  {
    var host = new Host("Level1.1");
    Assert.Contains("button Restart Game", host.Run("enter"));
    // Click coordinates are GUI points with y down; a click that no button holds is dropped at the
    // end of the frame.
    Assert.StartsWith("CompleteScene", host.Run("click 15 60"));
  }

  [Fact]
  public void EscapeInAMenuQuitsAtOnce()
  {
    Assert.EndsWith("quit", new Host("main menu").Run("key Escape"));
  }

  [Fact]
  public void RestartButtonReloadsAndSoundButtonToggles()
  {
    var host = new Host("Level1.1");
    host.Run("hit rock cube");
    Assert.DoesNotContain("crashpanel", host.Run("click 40 40"));
    Assert.Contains("playing: \n", host.Run("click 800 50"));
    // A button is drawn before its click is handled, so the texture shows a frame later.
    var screen = host.Run("click 800 50");
    Assert.Contains("button soundmute", screen);
    Assert.Contains("playing: car music", screen);
    Assert.Contains("button sound\n", host.Run("frames 1"));
  }
}
