// Stand-in for HALCON's control tuple (HalconDotNet.HTuple): a list of integers (long), doubles and strings,
// with the conversions and accessors the example and tests need and the LoadNew calls of HCS3D.cs.
using System;
using System.Globalization;
using System.Linq;

namespace HalconDotNet
{
  public enum HTupleType
  {
    INTEGER,
    DOUBLE
  }

  public class HTuple
  {
    internal object[] values;

    public HTuple(params object[] values)
    {
      this.values = values.Select(Element).ToArray();
    }

    private static object Element(object value)
    {
      if (value is string || value is double || value is long)
        return value;
      if (value is float || value is decimal)
        return Convert.ToDouble(value, CultureInfo.InvariantCulture);
      return Convert.ToInt64(value, CultureInfo.InvariantCulture);
    }

    public static implicit operator HTuple(int value) { return new HTuple(value); }
    public static implicit operator HTuple(double value) { return new HTuple(value); }
    public static implicit operator HTuple(string value) { return new HTuple(value); }
    public static implicit operator HTuple(int[] values) { return new HTuple(values.Cast<object>().ToArray()); }
    public static implicit operator HTuple(object[] values) { return new HTuple(values); }

    public int Length { get { return values.Length; } }

    /// <summary>The first element as an integer, a double or a string.</summary>
    public int I { get { return Convert.ToInt32(values[0], CultureInfo.InvariantCulture); } }
    public double D { get { return Convert.ToDouble(values[0], CultureInfo.InvariantCulture); } }
    public string S { get { return (string) values[0]; } }

    public override string ToString()
    {
      return "[" + string.Join(",", values.Select(v => v is string ? "'" + v + "'" : Convert.ToString(v, CultureInfo.InvariantCulture))) + "]";
    }

    public static int LoadNew(IntPtr proc, int parIndex, HTupleType type, int err, out HTuple tuple)
    {
      err = LoadNew(proc, parIndex, err, out tuple);
      // Numbers are converted to the requested type; integers drop the fraction.
      tuple.values = tuple.values.Select(v => v is string ? v : type == HTupleType.INTEGER ? (object) (long) Convert.ToDouble(v) : Convert.ToDouble(v)).ToArray();
      return err;
    }

    public static int LoadNew(IntPtr proc, int parIndex, int err, out HTuple tuple)
    {
      HTuple output;
      HalconAPI.Frame(proc).OutputCtrl.TryGetValue(parIndex, out output);
      tuple = output ?? new HTuple();
      return err;
    }
  }
}
