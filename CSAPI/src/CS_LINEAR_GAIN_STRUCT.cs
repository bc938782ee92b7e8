/*
 * Wraps a native structure holding a count of valid entries and a table of double gain values. The
 * table is reached either as a raw pointer through value or one element at a time through
 * set_value and get_value, all forwarded to CS_APIPINVOKE. Only an owned struct is deleted, at
 * most once.
 */
using System;
using System.Runtime.InteropServices;

public class CS_LINEAR_GAIN_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_LINEAR_GAIN_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_LINEAR_GAIN_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_LINEAR_GAIN_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_LINEAR_GAIN_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort no_of_valid_entries {
    set {
      CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_double value {
    set {
      CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_value_set(swigCPtr, SWIGTYPE_p_double.getCPtr(value));
    } 
    get {
      IntPtr cPtr = CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_value_get(swigCPtr);
      // A zero native pointer comes back as null; otherwise the wrapper carries no ownership and
      // has no Dispose.
      SWIGTYPE_p_double ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
      return ret;
    } 
  }

  public CS_LINEAR_GAIN_STRUCT() : this(CS_APIPINVOKE.new_CS_LINEAR_GAIN_STRUCT(), true) {
  }

  /// <summary>
  /// no_of_valid_entries is not consulted here; the index is passed through unchanged.
  /// </summary>
  public void set_value(int index, double Tmp) {
    CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_set_value(swigCPtr, index, Tmp);
  }

  public double get_value(int index) {
    double ret = CS_APIPINVOKE.CS_LINEAR_GAIN_STRUCT_get_value(swigCPtr, index);
    return ret;
  }

}
