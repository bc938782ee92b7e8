/*
 * Wraps a native gain structure. The public constructor allocates one and owns it, while the
 * internal one wraps an existing pointer. Every property and indexed accessor reads or writes the
 * native fields through CS_APIPINVOKE on each call and keeps no managed copy. Dispose, or the
 * finalizer, frees the native memory at most once, and only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

public class CS_ANALOG_COARSE_GAIN_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_ANALOG_COARSE_GAIN_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_ANALOG_COARSE_GAIN_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_ANALOG_COARSE_GAIN_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so a repeated Dispose can never free the
          // same memory twice.
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_ANALOG_COARSE_GAIN_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort no_of_valid_entries {
    set {
      CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_short value {
    set {
      CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_value_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_value_get(swigCPtr);
      // The wrapper is built with false, so it takes no ownership of the returned pointer.
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  public CS_ANALOG_COARSE_GAIN_STRUCT() : this(CS_APIPINVOKE.new_CS_ANALOG_COARSE_GAIN_STRUCT(), true) {
  }

  /// <summary>
  /// The index and the value go straight to native code; no range check happens here.
  /// </summary>
  public void set_value(int index, short Tmp) {
    CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_set_value(swigCPtr, index, Tmp);
  }

  public short get_value(int index) {
    short ret = CS_APIPINVOKE.CS_ANALOG_COARSE_GAIN_STRUCT_get_value(swigCPtr, index);
    return ret;
  }

}
