// Stand-in for the Small Basic runtime library: a value that is text or a number, and truth is the
// text "True" or "False".
using System.Globalization;
namespace Microsoft.SmallBasic.Library
{
  public struct Primitive
  {
    private readonly string text;

    private Primitive(string text)
    {
      this.text = text;
    }

    // A value never set, or text that is no number, counts as 0.
    internal decimal Number
    {
      get
      {
        decimal number;
        IsNumber(out number);
        return number;
      }
    }

    private bool IsNumber(out decimal number)
    {
      return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    public override string ToString()
    {
      return text ?? "";
    }

    public static implicit operator Primitive(string text)
    {
      return new Primitive(text);
    }

    public static implicit operator Primitive(decimal number)
    {
      return new Primitive(number.ToString(CultureInfo.InvariantCulture));
    }

    private static Primitive Truth(bool value)
    {
      return value ? "True" : "False";
    }

    public static bool ConvertToBoolean(Primitive value)
    {
      return value.text == "True";
    }

    public static Primitive op_Or(Primitive a, Primitive b)
    {
      return Truth(ConvertToBoolean(a) || ConvertToBoolean(b));
    }

    /// <summary>
    /// Always adds as numbers, so text that is no number counts as 0 and "a" + "b" gives 0. The
    /// Small Basic library instead joins the two as text when either one is not a number.
    /// </summary>
    public static Primitive operator +(Primitive a, Primitive b) { return a.Number + b.Number; }
    public static Primitive operator -(Primitive a, Primitive b) { return a.Number - b.Number; }
    public static Primitive operator *(Primitive a, Primitive b) { return a.Number * b.Number; }
    public static Primitive operator /(Primitive a, Primitive b) { return a.Number / b.Number; }
    public static Primitive operator -(Primitive a) { return -a.Number; }

    // Two numbers compare by value, so 2 equals 2.0; anything else compares as text.
    public static Primitive operator ==(Primitive a, Primitive b)
    {
      decimal x, y;
      return Truth(a.IsNumber(out x) && b.IsNumber(out y) ? x == y : a.ToString() == b.ToString());
    }

    public static Primitive operator !=(Primitive a, Primitive b) { return Truth(!ConvertToBoolean(a == b)); }
    public static Primitive operator >(Primitive a, Primitive b) { return Truth(a.Number > b.Number); }
    public static Primitive operator <(Primitive a, Primitive b) { return Truth(a.Number < b.Number); }
    public static Primitive operator >=(Primitive a, Primitive b) { return Truth(a.Number >= b.Number); }
    public static Primitive operator <=(Primitive a, Primitive b) { return Truth(a.Number <= b.Number); }
  }
}
