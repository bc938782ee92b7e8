/*
 * Wraps one native calculate-reference record so managed code can fill it in. The object holds a
 * pointer to native memory, and each property reads or writes one field of that record through a
 * matching CS_APIPINVOKE accessor instead of keeping a managed copy. The public constructor
 * allocates the record natively and takes ownership of it. The internal constructor wraps a
 * pointer made elsewhere and owns it only when told to. Dispose, whether called directly or from
 * the finalizer, frees an owned record once and then zeroes the handle, so a disposed object
 * passes a zero pointer from then on.
 */
using System;
using System.Runtime.InteropServices;
using CS_API;

public class CS_CALCULATE_REFERENCE_STRUCT : IDisposable {
  /// <summary>
  /// Native address paired with this wrapper. HandleRef keeps the wrapper reachable until each
  /// P/Invoke call that uses it returns, so the finalizer cannot free the record in the middle of a
  /// call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native record. It is cleared before the delete, so
  /// a repeated Dispose cannot free the record twice.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// With cMemoryOwn false the wrapper borrows memory another object manages, as the roiParameters
  /// getter does for its CS_ROI_PARAMETER_STRUCT. On Dispose such a wrapper only drops its handle.
  /// </summary>
  internal CS_CALCULATE_REFERENCE_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null object maps to a zero pointer
  /// rather than raising NullReferenceException here, so a null argument reaches native code as
  /// IntPtr.Zero.
  /// </summary>
  internal static HandleRef getCPtr(CS_CALCULATE_REFERENCE_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Catches wrappers that were never disposed and runs the same Dispose path, which frees an owned
  /// record.
  /// </summary>
  ~CS_CALCULATE_REFERENCE_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking the instance serializes concurrent Dispose calls on the same object, so the
    // check-then-delete below runs once.
    lock(this) {
      // A zero handle means the object is already disposed or wraps a null pointer. Nothing is
      // freed, and only the finalizer suppression below still runs.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_CALCULATE_REFERENCE_STRUCT(swigCPtr);
        }
        // Zeroing the handle makes later Dispose calls no-ops. After this, every property accessor
        // passes IntPtr.Zero to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when nothing was freed, because the finalizer has nothing left to do.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Enum values cross the boundary as int: the setter casts to int and the getter casts back. A
  /// native value with no named member therefore comes back as an unnamed CS_REFERENCE_MODE value
  /// rather than throwing.
  /// </summary>
  public CS_REFERENCE_MODE referenceType {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceType_set(swigCPtr, (int)value);
    } 
    get {
      CS_REFERENCE_MODE ret = (CS_REFERENCE_MODE)CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceType_get(swigCPtr);
      return ret;
    } 
  }

  public ushort referenceNo {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceNo_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceNo_get(swigCPtr);
      return ret;
    } 
  }

  public CS_CALC_REFERENCE_MODE calculationMode {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_calculationMode_set(swigCPtr, (int)value);
    } 
    get {
      CS_CALC_REFERENCE_MODE ret = (CS_CALC_REFERENCE_MODE)CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_calculationMode_get(swigCPtr);
      return ret;
    } 
  }

  public byte[] pImage {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pImage_set(swigCPtr, value);
    }
    get {
      byte[] ret = null;
      return ret;
    }
  }

  public uint height {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_height_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_height_get(swigCPtr);
      return ret;
    } 
  }

  public uint width {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_width_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_width_get(swigCPtr);
      return ret;
    } 
  }

  public ushort pixelFormat {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_get(swigCPtr);
      return ret;
    } 
  }

  public ushort pixelPitch {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Signed, unlike width and height, so a negative value is accepted here and passed on unchanged.
  /// </summary>
  public int linePitch {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_linePitch_set(swigCPtr, value);
    } 
    get {
      int ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_linePitch_get(swigCPtr);
      return ret;
    } 
  }

  public bool bSend2Camera {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_get(swigCPtr);
      return ret;
    } 
  }

  public string pFileName {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pFileName_set(swigCPtr, value);
    } 
    get {
      string ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_pFileName_get(swigCPtr);
      return ret;
    } 
  }

  public ushort topLine {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_topLine_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_topLine_get(swigCPtr);
      return ret;
    } 
  }

  public ushort numberOfLines {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_get(swigCPtr);
      return ret;
    } 
  }

  public ushort targetValue {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_targetValue_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_targetValue_get(swigCPtr);
      return ret;
    } 
  }

  public bool doExtrapolation {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_get(swigCPtr);
      return ret;
    } 
  }

  public ushort leftExtrapolationStart {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_get(swigCPtr);
      return ret;
    } 
  }

  public ushort rightExtrapolationStart {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_get(swigCPtr);
      return ret;
    } 
  }

  public ushort numberOfColumnsForExtrapolation {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_get(swigCPtr);
      return ret;
    } 
  }

  public ushort planeType {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_planeType_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_planeType_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Same int round trip as referenceType. No check is made that the value is a defined
  /// CS_REFERENCE_VERSION member.
  /// </summary>
  public CS_REFERENCE_VERSION referenceVersion {
    set {
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_set(swigCPtr, (int)value);
    } 
    get {
      CS_REFERENCE_VERSION ret = (CS_REFERENCE_VERSION)CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_get(swigCPtr);
      return ret;
    } 
  }

  public CS_ROI_PARAMETER_STRUCT roiParameters {
    set {
      // Hands over the given object's native pointer through getCPtr, so a null value arrives at
      // native code as a zero pointer.
      CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_roiParameters_set(swigCPtr, CS_ROI_PARAMETER_STRUCT.getCPtr(value));
    } 
    get {
      // Each read builds a new wrapper around the pointer native code returns and marks it
      // non-owning, so disposing that wrapper frees nothing. A zero pointer becomes null.
      IntPtr cPtr = CS_APIPINVOKE.CS_CALCULATE_REFERENCE_STRUCT_roiParameters_get(swigCPtr);
      CS_ROI_PARAMETER_STRUCT ret = (cPtr == IntPtr.Zero) ? null : new CS_ROI_PARAMETER_STRUCT(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native record and owns it, so this object's Dispose or finalizer deletes it.
  /// </summary>
  public CS_CALCULATE_REFERENCE_STRUCT() : this(CS_APIPINVOKE.new_CS_CALCULATE_REFERENCE_STRUCT(), true) {
  }

}
