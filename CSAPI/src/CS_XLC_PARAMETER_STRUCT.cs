/*
 * Wraps a native parameter structure with three unsigned 16-bit fields and an unsigned 32-bit
 * serialNumber. Each property calls CS_APIPINVOKE with the stored handle, so values are never held
 * in managed memory and always reflect the native struct. Disposal frees only owned memory, clears
 * ownership first and zeroes the handle so that later calls do nothing.
 */
using System;
using System.Runtime.InteropServices;

public class CS_XLC_PARAMETER_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_XLC_PARAMETER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer rather than raising an exception.
  /// </summary>
  internal static HandleRef getCPtr(CS_XLC_PARAMETER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_XLC_PARAMETER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_XLC_PARAMETER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort current {
    set {
      CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_current_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_current_get(swigCPtr);
      return ret;
    } 
  }

  public ushort channelSelection4Current {
    set {
      CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_channelSelection4Current_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_channelSelection4Current_get(swigCPtr);
      return ret;
    } 
  }

  public ushort channelActive {
    set {
      CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_channelActive_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_channelActive_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The value crosses as an unsigned 32-bit integer, so values above int.MaxValue round-trip
  /// without a change of sign.
  /// </summary>
  public uint serialNumber {
    set {
      CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_serialNumber_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.CS_XLC_PARAMETER_STRUCT_serialNumber_get(swigCPtr);
      return ret;
    } 
  }

  public CS_XLC_PARAMETER_STRUCT() : this(CS_APIPINVOKE.new_CS_XLC_PARAMETER_STRUCT(), true) {
  }

}
