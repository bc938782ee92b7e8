/*
 * Wraps a native integration-time struct so managed code can read and write its fields in place.
 * The public constructor allocates the struct and owns it. The internal constructor adopts an
 * existing pointer with the ownership it is given. Each property getter and setter calls straight
 * into native code, so nothing is cached on the managed side. Dispose, called directly or by the
 * finalizer, frees owned memory at most once and then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

public class CS_INTEGRATION_TIME_STRUCT : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper from being collected until each native call that uses the pointer
  /// has returned.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_INTEGRATION_TIME_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_INTEGRATION_TIME_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_INTEGRATION_TIME_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_INTEGRATION_TIME_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public uint integration_time_in_ns { 
    set {
      CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_get(swigCPtr);
      return ret;
    } 
  }

  public bool use_line_period_feature { 
    set {
      CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_get(swigCPtr);
      return ret;
    } 
  }

  public uint line_period_in_ns { 
    set {
      CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_get(swigCPtr);
      return ret;
    } 
  }

  public CS_INTEGRATION_TIME_STRUCT() : this(CS_APIPINVOKE.new_CS_INTEGRATION_TIME_STRUCT(), true) {
  }

}
