/*
 * Wraps a native sensitivity structure with a valid-entry count and two fields exposed as unsigned
 * short pointers, cds_gain and sensitivity. Getters turn native pointers into non-owning wrappers,
 * and setters pass a wrapper's pointer back, all through CS_APIPINVOKE on every access. Dispose
 * frees only a struct that was allocated by the public constructor or wrapped with ownership.
 */
using System;
using System.Runtime.InteropServices;

public class CS_SENSOR_SENSITIVITY_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_SENSOR_SENSITIVITY_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_SENSOR_SENSITIVITY_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_SENSOR_SENSITIVITY_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_SENSOR_SENSITIVITY_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort no_of_valid_entries {
    set {
      CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_short cds_gain {
    set {
      // getCPtr turns a null argument into a zero pointer, so the setter then passes a zero
      // pointer to native code.
      CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_get(swigCPtr);
      // Each read builds a new wrapper, so two reads give distinct objects around the same
      // pointer.
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_short sensitivity {
    set {
      CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      IntPtr cPtr = CS_APIPINVOKE.CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_get(swigCPtr);
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  public CS_SENSOR_SENSITIVITY_STRUCT() : this(CS_APIPINVOKE.new_CS_SENSOR_SENSITIVITY_STRUCT(), true) {
  }

}
