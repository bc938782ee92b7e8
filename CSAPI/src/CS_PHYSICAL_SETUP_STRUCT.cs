/*
 * Wraps a native setup record with a double field and an unsigned 16-bit field. Each property
 * forwards to a CS_APIPINVOKE getter or setter on the held pointer. The public constructor
 * allocates and owns the record. Dispose deletes an owned record once and zeroes the handle, and
 * the finalizer uses the same path.
 */
using System;
using System.Runtime.InteropServices;

public class CS_PHYSICAL_SETUP_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal CS_PHYSICAL_SETUP_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_PHYSICAL_SETUP_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_PHYSICAL_SETUP_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only an owned record is deleted. A borrowed one is left for its owner, and only the
        // handle is cleared.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_PHYSICAL_SETUP_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public double rgb_line_distance {
    set {
      CS_APIPINVOKE.CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_set(swigCPtr, value);
    } 
    get {
      double ret = CS_APIPINVOKE.CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_get(swigCPtr);
      return ret;
    } 
  }

  public ushort scan_direction {
    set {
      CS_APIPINVOKE.CS_PHYSICAL_SETUP_STRUCT_scan_direction_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_PHYSICAL_SETUP_STRUCT_scan_direction_get(swigCPtr);
      return ret;
    } 
  }

  public CS_PHYSICAL_SETUP_STRUCT() : this(CS_APIPINVOKE.new_CS_PHYSICAL_SETUP_STRUCT(), true) {
  }

}
