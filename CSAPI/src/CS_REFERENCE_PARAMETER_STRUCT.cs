/*
 * Wraps a native record of two flags and two reference numbers, each forwarded through
 * CS_APIPINVOKE on the held pointer. The flags and the numbers are separate fields. Nothing here
 * links a flag to its number or checks that a numbered reference exists, so that pairing is left
 * to whatever reads the record. Construction, ownership and Dispose follow the same pattern as the
 * other record wrappers.
 */
using System;
using System.Runtime.InteropServices;

public class CS_REFERENCE_PARAMETER_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, the wrapper borrows the pointer, and Dispose then only forgets it.
  /// </summary>
  protected bool swigCMemOwn;
  internal CS_REFERENCE_PARAMETER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_REFERENCE_PARAMETER_STRUCT obj) {
    // A null object yields a zero handle, so native code sees no record rather than this method
    // throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_REFERENCE_PARAMETER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // Only owned records are deleted. The flag is reset first, so a second pass through here
        // cannot delete again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_REFERENCE_PARAMETER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool bUseBlackLevelCorrection {
    set {
      CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_get(swigCPtr);
      return ret;
    } 
  }

  public bool bUseShadingCorrection {
    set {
      CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_get(swigCPtr);
      return ret;
    } 
  }

  public ushort nBlackLevelReferenceNo {
    set {
      CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_get(swigCPtr);
      return ret;
    } 
  }

  public ushort nShadingReferenceNo {
    set {
      CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_get(swigCPtr);
      return ret;
    } 
  }

  public CS_REFERENCE_PARAMETER_STRUCT() : this(CS_APIPINVOKE.new_CS_REFERENCE_PARAMETER_STRUCT(), true) {
  }

}
