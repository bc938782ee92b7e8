using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native rectangle; handed out as a view into the struct that embeds it.
/// </summary>
public class RECT {
  private HandleRef swigCPtr;

  internal RECT(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RECT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
