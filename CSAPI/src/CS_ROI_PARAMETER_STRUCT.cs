using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the native ROI parameters; handed out as a view into the struct that embeds them.
/// </summary>
public class CS_ROI_PARAMETER_STRUCT {
  private HandleRef swigCPtr;

  internal CS_ROI_PARAMETER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_ROI_PARAMETER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
