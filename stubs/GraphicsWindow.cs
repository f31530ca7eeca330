// Stand-in for the Small Basic runtime library: the graphics window and its shapes, drawn in a
// Windows Forms window, 640 by 480 with a white background, that runs on a UI thread of its own.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace Microsoft.SmallBasic.Library
{
  public static class GraphicsWindow
  {
    private static Canvas window;

    public static Primitive BrushColor { get; set; }

    public static Primitive PenColor { get; set; }

    public static Primitive Width
    {
      get { return Window.ClientSize.Width; }
    }

    public static Primitive Height
    {
      get { return Window.ClientSize.Height; }
    }

    // Shown on first use; a background thread, so that the window keeps no process alive.
    internal static Canvas Window
    {
      get
      {
        if (window == null)
        {
          var shown = new ManualResetEvent(false);
          var thread = new Thread(() =>
          {
            window = new Canvas();
            window.Shown += delegate { shown.Set(); };
            Application.Run(window);
          });
          thread.IsBackground = true;
          thread.SetApartmentState(ApartmentState.STA);
          thread.Start();
          shown.WaitOne();
        }
        return window;
      }
    }
  }

  internal sealed class Canvas : Form
  {
    // Each shape by its name, drawn in the order it was added.
    internal readonly Dictionary<string, Shape> Shapes = new Dictionary<string, Shape>();

    internal Canvas()
    {
      ClientSize = new Size(640, 480);
      BackColor = Color.White;
      DoubleBuffered = true;
      // The program's loop never ends by itself: closing the window ends the program.
      FormClosed += delegate { Environment.Exit(0); };
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      lock (Shapes)
      {
        foreach (var shape in Shapes.Values)
        {
          shape.Draw(e.Graphics);
        }
      }
    }
  }

  internal sealed class Shape
  {
    internal bool Ellipse;
    internal Color Brush;
    internal Color Pen;
    internal RectangleF Bounds;

    internal void Draw(Graphics graphics)
    {
      using (var brush = new SolidBrush(Brush))
      using (var pen = new Pen(Pen))
      {
        if (Ellipse)
        {
          graphics.FillEllipse(brush, Bounds);
          graphics.DrawEllipse(pen, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
        }
        else
        {
          graphics.FillRectangle(brush, Bounds);
          graphics.DrawRectangle(pen, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
        }
      }
    }
  }

  public static class Shapes
  {
    public static Primitive AddEllipse(Primitive width, Primitive height)
    {
      return Add("Ellipse", width, height);
    }

    public static Primitive AddRectangle(Primitive width, Primitive height)
    {
      return Add("Rectangle", width, height);
    }

    // Takes the brush and pen colours as they are now; the shape starts at the top-left corner.
    private static Primitive Add(string kind, Primitive width, Primitive height)
    {
      var shapes = GraphicsWindow.Window.Shapes;
      lock (shapes)
      {
        string name = kind + (shapes.Count + 1);
        shapes[name] = new Shape
        {
          Ellipse = kind == "Ellipse",
          Brush = Color.FromName(GraphicsWindow.BrushColor.ToString()),
          Pen = Color.FromName(GraphicsWindow.PenColor.ToString()),
          Bounds = new RectangleF(0, 0, (float)width.Number, (float)height.Number)
        };
        Redraw();
        return name;
      }
    }

    public static void Move(Primitive shapeName, Primitive x, Primitive y)
    {
      var shapes = GraphicsWindow.Window.Shapes;
      lock (shapes)
      {
        shapes[shapeName.ToString()].Bounds.Location = new PointF((float)x.Number, (float)y.Number);
      }
      Redraw();
    }

    private static void Redraw()
    {
      GraphicsWindow.Window.BeginInvoke(new MethodInvoker(GraphicsWindow.Window.Invalidate));
    }
  }
}
