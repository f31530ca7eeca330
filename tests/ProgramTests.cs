/*
 * Checks the program's subroutines by setting and reading its private static fields through
 * reflection as Primitive values. xUnit builds a new instance for each test, so the constructor
 * sets the shared constants before every test. Most tests then call a single subroutine directly.
 * The last test runs _Main on its own thread, samples the balloon's position while it moves, and
 * ends the loop by setting gamewon.
 */
using System.Reflection;
using System.Threading;
using Microsoft.SmallBasic.Library;
using Xunit;

// The subroutines read constants that only _Main sets, so each test sets those it needs.
public class ProgramTests
{
  private static FieldInfo Field(string name)
  {
    return typeof(_SmallBasicProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
  }

  private static void Set(string name, Primitive value)
  {
    Field(name).SetValue(null, value);
  }

  private static decimal Get(string name)
  {
    // A field never assigned holds a default Primitive with null text, and its Number is 0.
    return ((Primitive)Field(name).GetValue(null)).Number;
  }

  public ProgramTests()
  {
    Set("window_padding", 10);
    Set("balloon_width", 30);
    Set("balloon_height", 30);
    Set("balloon_speed", 2);
  }

  [Fact]
  public void CannonSitsRightAlignedWithTheBarrelCentredOnItsLeft()
  {
    Set("player_width", 60);
    Set("player_height", 30);
    Set("player_barrel_width", 20);
    Set("player_barrel_height", 15);
    _SmallBasicProgram.createplayer();
    // Expected values with the stub's 640 by 480 window: 570 = 640 − 10 − 60, 225 = (480 − 30) /
    // 2, 550 = 570 − 20 and 232.5 = 225 + (30 − 15) / 2.
    Assert.Equal(new[] { 570m, 225m, 550m, 232.5m }, new[] { Get("playerbodyx"), Get("playerbodyy"), Get("playerbarrelx"), Get("playerbarrely") });
  }

  [Fact]
  public void BalloonStartsInTheLeftQuarterInsideThePadding()
  {
    for (int i = 0; i < 50; i++)
    {
      _SmallBasicProgram.createballoon();
      // The position is random, so the test repeats it 50 times and checks ranges: x from 1 to 170
      // (a quarter of 640 plus the padding of 10), and y from 11 to 470 (480 minus the padding).
      Assert.InRange(Get("balloonx"), 1, 640 / 4 + 10);
      Assert.InRange(Get("balloony"), 11, 470);
    }
  }

  [Fact]
  public void BalloonTurnsBackFromEitherPaddedEdge()
  {
    for (int i = 0; i < 20; i++)
    {
      Set("balloony", 10);
      _SmallBasicProgram.changeydirection();
      Assert.Equal(2, Get("balloondeltay"));
      // 440 is the lowest top edge that keeps a 30-pixel balloon inside the bottom padding.
      Set("balloony", 480 - 10 - 30);
      _SmallBasicProgram.changeydirection();
      Assert.Equal(-2, Get("balloondeltay"));
    }
  }

  [Fact]
  public void RunningGameKeepsTheBalloonMovingInsideTheBand()
  {
    var game = new Thread(_SmallBasicProgram._Main);
    game.Start();
    // Gives the game time to open its window and enter its loop before sampling starts.
    Thread.Sleep(500);
    var clock = System.Diagnostics.Stopwatch.StartNew();
    // The sampled range must be at least 1 to show that the balloon moved.
    decimal first = Get("balloony"), lowest = first, highest = first;
    for (int i = 0; i < 100; i++)
    {
      Thread.Sleep(10);
      decimal y = Get("balloony");
      // Allows one step of 2 past either edge, because the balloon may move a frame before it
      // turns.
      Assert.InRange(y, 10 - 2, 480 - 10 - 30 + 2);
      lowest = System.Math.Min(lowest, y);
      highest = System.Math.Max(highest, y);
    }
    Set("gamewon", "True");
    // Join returns false if the loop is still running after a second, and that fails the test.
    Assert.True(game.Join(1000));
    // At 2 pixels a frame and 60 frames a second, with room for slow frames, the balloon can't
    // cover more than 180 pixels a second; an unpaced loop crosses the band many times.
    Assert.InRange(highest - lowest, 1, 180 * (decimal)clock.Elapsed.TotalSeconds);
  }
}
