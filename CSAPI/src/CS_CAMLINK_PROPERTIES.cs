/*
 * Wraps a native record holding two link settings, camLinkMode and camLinkSpeed, each read and
 * written through CS_APIPINVOKE accessors on the held pointer, with enum values crossing as int.
 * The public constructor allocates and owns the record. Dispose frees it at most once, whether
 * called directly or by the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using CS_API;

public class CS_CAMLINK_PROPERTIES : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal CS_CAMLINK_PROPERTIES(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_CAMLINK_PROPERTIES obj) {
    // A null object maps to a zero handle, so callers can pass an absent object without checking
    // it first.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_CAMLINK_PROPERTIES() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A second Dispose finds the zero handle set below and skips the delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_CAMLINK_PROPERTIES(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CS_CAMLINK_MODE camLinkMode {
    set {
      CS_APIPINVOKE.CS_CAMLINK_PROPERTIES_camLinkMode_set(swigCPtr, (int)value);
    } 
    get {
      CS_CAMLINK_MODE ret = (CS_CAMLINK_MODE)CS_APIPINVOKE.CS_CAMLINK_PROPERTIES_camLinkMode_get(swigCPtr);
      return ret;
    } 
  }

  public CS_CAMLINK_SPEED camLinkSpeed {
    set {
      CS_APIPINVOKE.CS_CAMLINK_PROPERTIES_camLinkSpeed_set(swigCPtr, (int)value);
    } 
    get {
      CS_CAMLINK_SPEED ret = (CS_CAMLINK_SPEED)CS_APIPINVOKE.CS_CAMLINK_PROPERTIES_camLinkSpeed_get(swigCPtr);
      return ret;
    } 
  }

  public CS_CAMLINK_PROPERTIES() : this(CS_APIPINVOKE.new_CS_CAMLINK_PROPERTIES(), true) {
  }

}
