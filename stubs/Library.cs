// Stand-in for the Small Basic runtime library: the clock, random numbers, the program's pauses,
// the text window and the start and end of a program.
using System.Diagnostics;
using System.Threading;
namespace Microsoft.SmallBasic.Library
{
  public static class Clock
  {
    private static readonly Stopwatch watch = Stopwatch.StartNew();

    // Milliseconds from a steady clock that starts with the program.
    public static Primitive ElapsedMilliseconds
    {
      get { return (decimal)watch.Elapsed.TotalMilliseconds; }
    }
  }

  public static class Math
  {
    private static readonly System.Random random = new System.Random();

    // A whole number from 1 to maxNumber.
    public static Primitive GetRandomNumber(Primitive maxNumber)
    {
      return random.Next(1, (int)maxNumber.Number + 1);
    }
  }

  public static class Program
  {
    public static void Delay(Primitive milliseconds)
    {
      Thread.Sleep((int)milliseconds.Number);
    }
  }

  public static class TextWindow
  {
    // This program shows no text window, so there is nothing to wait for.
    public static void PauseIfVisible()
    {
    }
  }
}

namespace Microsoft.SmallBasic.Library.Internal
{
  // The graphics window starts on first use and ends the program when it is closed, so a program's
  // start and end have nothing more to do.
  public static class SmallBasicApplication
  {
    public static void BeginProgram()
    {
    }

    public static void EndProgram()
    {
    }
  }
}
