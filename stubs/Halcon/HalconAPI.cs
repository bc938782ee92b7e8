// Stand-in for HALCON's procedure-call interface (HalconDotNet.HalconAPI): only the members HCS3D.cs calls.
// A call frame holds the input and output slots of one operator call. The operator table holds procedure 0
// (an empty built-in operator) and, registered on the first call, the operators of the extension package
// CS3Dxl, whose native library learns their offset from here.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HalconDotNet
{
  public static class HalconAPI
  {
    /// <summary>Status of a successful call (HCS3D.cs closes its empty call with it).</summary>
    internal const int H_MSG_TRUE = 2;
    // Error codes of this stand-in.
    internal const int H_ERR_UNKNOWN_PROC = 9000;
    internal const int H_ERR_UNKNOWN_HANDLE = 9001;
    internal const int H_ERR_WRONG_PARAM = 9002;
    internal const int H_ERR_ENGINE = 9003;
    internal const int H_ERR_NO_IMAGES = 9004;

    internal delegate int Operator(CallFrame frame);

    internal class CallFrame
    {
      public int ProcIndex;
      public string Name = "<unknown>";
      public Dictionary<int, HTuple> InputCtrl = new Dictionary<int, HTuple>();
      public Dictionary<int, HObject> InputIconic = new Dictionary<int, HObject>();
      public Dictionary<int, HTuple> OutputCtrl = new Dictionary<int, HTuple>();
      public Dictionary<int, HObject> OutputIconic = new Dictionary<int, HObject>();
    }

    private static readonly List<KeyValuePair<string, Operator>> procedures = new List<KeyValuePair<string, Operator>>();

    [DllImport("CS3Dxl", EntryPoint = "HCS3DSetOffset")]
    private static extern void HCS3DSetOffset(int firstProcIndex);

    private static void Initialize()
    {
      lock (procedures)
      {
        if (procedures.Count > 0)
          return;
        procedures.Add(new KeyValuePair<string, Operator>("<empty>", frame => H_MSG_TRUE));
        // The extension package's operators follow the built-in ones in its own order.
        int offset = procedures.Count;
        procedures.AddRange(CS3DxlOperators.Table);
        HCS3DSetOffset(offset);
      }
    }

    internal static CallFrame Frame(IntPtr proc)
    {
      return (CallFrame) GCHandle.FromIntPtr(proc).Target;
    }

    internal static string ErrorText(int err)
    {
      switch (err)
      {
        case 2205: return "extension package not registered";
        case H_ERR_UNKNOWN_PROC: return "unknown procedure number";
        case H_ERR_UNKNOWN_HANDLE: return "unknown handle";
        case H_ERR_WRONG_PARAM: return "wrong parameter";
        case H_ERR_ENGINE: return "the stereo engine reported an error";
        case H_ERR_NO_IMAGES: return "no images acquired";
      }
      return "error";
    }

    public static IntPtr PreCall(int procIndex)
    {
      Initialize();
      CallFrame frame = new CallFrame();
      frame.ProcIndex = procIndex;
      if (procIndex >= 0 && procIndex < procedures.Count)
        frame.Name = procedures[procIndex].Key;
      return GCHandle.ToIntPtr(GCHandle.Alloc(frame));
    }

    public static void PostCall(IntPtr proc, int status)
    {
      GCHandle handle = GCHandle.FromIntPtr(proc);
      CallFrame frame = (CallFrame) handle.Target;
      handle.Free();
      if (status != H_MSG_TRUE)
        HOperatorException.throwInfo(status, frame.Name);
    }

    public static void Store(IntPtr proc, int slot, HTuple tuple)
    {
      Frame(proc).InputCtrl[slot] = tuple;
    }

    public static void Store(IntPtr proc, int slot, HObject obj)
    {
      Frame(proc).InputIconic[slot] = obj;
    }

    /// <summary>Nothing to release: a call frame holds its input tuples itself.</summary>
    public static void UnpinTuple(HTuple tuple)
    {
    }

    public static void InitOCT(IntPtr proc, int slot)
    {
      Frame(proc).OutputCtrl[slot] = new HTuple();
    }

    public static int CallProcedure(IntPtr proc)
    {
      CallFrame frame = Frame(proc);
      if (frame.ProcIndex < 0 || frame.ProcIndex >= procedures.Count)
        return H_ERR_UNKNOWN_PROC;
      try
      {
        return procedures[frame.ProcIndex].Value(frame);
      }
      catch (Exception)
      {
        // A missing input or a value of the wrong type.
        return H_ERR_WRONG_PARAM;
      }
    }
  }
}
