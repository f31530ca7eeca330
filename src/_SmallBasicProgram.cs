/*
 * Animates a balloon ellipse inside the Small Basic graphics window, beside a player shape drawn
 * as a body and barrel at the right edge. _Main sets the size and speed constants first, because
 * createballoon and createplayer read them. The two create methods also store the window width and
 * height in gw and gh, which the later direction checks use. Each loop pass paces itself with
 * framerate, sometimes picks a new vertical direction, then moves the balloon by its per-frame
 * deltas.
 */
using Microsoft.SmallBasic.Library;
internal sealed class _SmallBasicProgram
{
  private static Primitive fps;
  private static Primitive balloon_width;
  private static Primitive balloon_height;
  private static Primitive balloon_speed;
  private static Primitive secs_till_ball_changes_dir;
  private static Primitive frames_till_ball_changes_dir;
  private static Primitive player_width;
  private static Primitive player_height;
  private static Primitive player_barrel_width;
  private static Primitive player_barrel_height;
  private static Primitive window_padding;
  private static Primitive currstep;
  private static Primitive gamewon;
  private static Primitive balloony;
  private static Primitive gh;
  private static Primitive balloondeltay;
  private static Primitive balloonx;
  private static Primitive balloondeltax;
  private static Primitive balloon;
  private static Primitive gw;
  private static Primitive playerbody;
  private static Primitive playerbarrel;
  private static Primitive playerbodyx;
  private static Primitive playerbarrelx;
  private static Primitive playerbodyy;
  private static Primitive playerbarrely;
  private static Primitive randomnumber;
  private static Primitive sign;
  private static Primitive millisecondsperframe;
  private static Primitive delay;
  private static Primitive start;

  internal static void _Main()
  {
     Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
     fps = ((Primitive)60);
     balloon_width = ((Primitive)30);
     balloon_height = ((Primitive)30);
     balloon_speed = ((Primitive)2);
     secs_till_ball_changes_dir = ((Primitive)1);
     // With 1 second at 60 fps, the balloon may turn every 60 frames.
     frames_till_ball_changes_dir = (secs_till_ball_changes_dir * fps);
     player_width = ((Primitive)60);
     player_height = ((Primitive)30);
     player_barrel_width = ((Primitive)20);
     player_barrel_height = ((Primitive)15);
     window_padding = ((Primitive)10);
     _SmallBasicProgram.createballoon();
     _SmallBasicProgram.createplayer();
     // Starting at the threshold makes the first pass reach 61, which is at least 60, so a
     // vertical direction is chosen before the first move.
     currstep = frames_till_ball_changes_dir;
     gamewon = ((Primitive)"False");
     while (true) {
       if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((gamewon == "False"))) {
              break;
       }
       _SmallBasicProgram.framerate();
       currstep = (currstep + 1);
       // A turn is forced when the timer runs out or the balloon is within the padding of the top
       // or bottom edge. The bottom limit subtracts the balloon height because the shape is
       // positioned by its top-left corner.
       if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Primitive.op_Or(Primitive.op_Or((currstep >= frames_till_ball_changes_dir), (balloony <= window_padding)), (balloony >= ((gh - window_padding) - balloon_height))))) {
              _SmallBasicProgram.changeydirection();
              // Resetting the counter restarts the 60-frame wait after every turn, including turns
              // forced by an edge.
              currstep = 0;
       }
       balloony = (balloony + balloondeltay);
       balloonx = (balloonx + balloondeltax);
       Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonx, balloony);
     }
     Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
     Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
  }
  
  internal static void createballoon()
  {
     Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Primitive)"YellowGreen");
     Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Primitive)"LimeGreen");
     balloon = Microsoft.SmallBasic.Library.Shapes.AddEllipse(balloon_width, balloon_height);
     gw = Microsoft.SmallBasic.Library.GraphicsWindow.Width;
     // Keeps the balloon's start in the left quarter of the window. For example, with a width of
     // 640 the range is 1 to 170.
     balloonx = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(((gw / 4) + window_padding)));
     gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
     // Adding the padding after drawing from the height minus twice the padding keeps the starting
     // y at least one padding away from the top.
     balloony = ((Microsoft.SmallBasic.Library.Math.GetRandomNumber((gh - (window_padding * 2)))) + window_padding);
     Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonx, balloony);
  }
  
  internal static void createplayer()
  {
     Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = ((Primitive)"Black");
     Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = ((Primitive)"Black");
     playerbody = Microsoft.SmallBasic.Library.Shapes.AddRectangle(player_width, player_height);
     playerbarrel = Microsoft.SmallBasic.Library.Shapes.AddRectangle(player_barrel_width, player_barrel_height);
     gw = Microsoft.SmallBasic.Library.GraphicsWindow.Width;
     // With a width of 640, the body's left edge is at 640-10-60 = 570, and the barrel starts at
     // 550, directly to the body's left.
     playerbodyx = ((gw - window_padding) - player_width);
     playerbarrelx = (playerbodyx - player_barrel_width);
     gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
     playerbodyy = ((gh / 2) - (player_height / 2));
     // Centres the barrel on the body. With a height of 480 the body's top is 225, and the
     // barrel's top is 225+15-7.5 = 232.5.
     playerbarrely = ((playerbodyy + (player_height / 2)) - (player_barrel_height / 2));
     Microsoft.SmallBasic.Library.Shapes.Move(playerbody, playerbodyx, playerbodyy);
     Microsoft.SmallBasic.Library.Shapes.Move(playerbarrel, playerbarrelx, playerbarrely);
  }
  
  internal static void getrandsign()
  {
     // Picks 1 or 2 with equal chance, giving a sign of +1 or -1.
     randomnumber = (Microsoft.SmallBasic.Library.Math.GetRandomNumber(((Primitive)2)));
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((randomnumber == 1))) {
            sign = ((Primitive)1);
     }
     else {
            sign = -((Primitive)1);
     }
  }
  
  internal static void framerate()
  {
     millisecondsperframe = (1000 / fps);
     // Subtracts the time spent since the last stamp from the frame budget of 1000/60, about 16.67
     // ms. A frame that took 5 ms therefore waits about 11.67 ms.
     delay = (millisecondsperframe - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - start));
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((delay > 0))) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
     }
     // Stamping after the wait means the next frame's budget counts the loop's own work.
     start = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
  }
  
  internal static void changeydirection()
  {
     _SmallBasicProgram.getrandsign();
     gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
     // These edge checks replace the random sign so that a balloon at a boundary always heads back
     // inward. The bottom check comes second, so it wins if both hold.
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloony <= window_padding))) {
            sign = ((Primitive)1);
     }
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloony >= ((gh - window_padding) - balloon_height)))) {
            sign = -((Primitive)1);
     }
     balloondeltay = (sign * balloon_speed);
  }
  
  internal static void changexdirection()
  {
     _SmallBasicProgram.getrandsign();
     gh = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonx <= window_padding))) {
            sign = ((Primitive)1);
     }
     // The horizontal range runs from the padding to a quarter of the width minus the padding. It
     // uses the width stored in gw by the create methods.
     if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonx >= ((gw / 4) - window_padding)))) {
            sign = -((Primitive)1);
     }
     balloondeltax = (sign * balloon_speed);
  }
}
