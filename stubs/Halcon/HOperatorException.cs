// Stand-in for HALCON's HalconDotNet.HOperatorException: the error an operator call raises.
using System;

namespace HalconDotNet
{
  public class HOperatorException : Exception
  {
    public HOperatorException(int err, string procName)
      : base("HALCON error #" + err + ": " + HalconAPI.ErrorText(err) + " in operator " + procName)
    {
    }

    /// <summary>Always throws: the error of the operator procName.</summary>
    public static void throwInfo(int err, string procName)
    {
      throw new HOperatorException(err, procName);
    }
  }
}
