/*
 * Wraps a native white-balance record that holds flags, numeric targets, a mode, a frame count, a
 * gain stop factor and a nested rectangle. Scalar properties forward straight to CS_APIPINVOKE
 * accessors. white_reference_area moves a RECT through pointers instead: reading it yields a
 * non-owning RECT wrapper, and writing it passes another RECT's native pointer. The public
 * constructor allocates and owns the record, and Dispose frees it once whether called directly or
 * from the finalizer.
 */
using System;
using System.Runtime.InteropServices;

public class CS_WHITE_BALANCE_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal CS_WHITE_BALANCE_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_WHITE_BALANCE_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_WHITE_BALANCE_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means an earlier Dispose already ran, so the delete is skipped.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_WHITE_BALANCE_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool enable_white_balancing {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_enable_white_balancing_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_enable_white_balancing_get(swigCPtr);
      return ret;
    } 
  }

  public RECT white_reference_area {
    set {
      // Passes the given RECT's native pointer. A null RECT becomes a zero pointer through
      // getCPtr.
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_reference_area_set(swigCPtr, RECT.getCPtr(value));
    } 
    get {
      // Each read makes a new non-owning RECT wrapper, so disposing it frees nothing, and a zero
      // pointer becomes null. Changes made through that wrapper go to whatever native memory the
      // pointer refers to.
      IntPtr cPtr = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_reference_area_get(swigCPtr);
      RECT ret = (cPtr == IntPtr.Zero) ? null : new RECT(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Signed short, so a zero or negative frame count is accepted here and passed on as is.
  /// </summary>
  public short frames_for_average {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_frames_for_average_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_frames_for_average_get(swigCPtr);
      return ret;
    } 
  }

  public short white_balancing_mode {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_balancing_mode_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_balancing_mode_get(swigCPtr);
      return ret;
    } 
  }

  public bool synchronizeWithFrame {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_get(swigCPtr);
      return ret;
    } 
  }

  public bool stopGainControl {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_stopGainControl_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_stopGainControl_get(swigCPtr);
      return ret;
    } 
  }

  public short multi_tap_mode {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_multi_tap_mode_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_multi_tap_mode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// A float with no range check on this side.
  /// </summary>
  public float gain_control_stop_factor {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_set(swigCPtr, value);
    } 
    get {
      float ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The red, green, blue and white targets are separate shorts, and no relation among them is
  /// enforced here.
  /// </summary>
  public short red_target_value {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_red_target_value_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_red_target_value_get(swigCPtr);
      return ret;
    } 
  }

  public short green_target_value {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_green_target_value_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_green_target_value_get(swigCPtr);
      return ret;
    } 
  }

  public short blue_target_value {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_blue_target_value_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_blue_target_value_get(swigCPtr);
      return ret;
    } 
  }

  public short white_target_value {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_target_value_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_white_target_value_get(swigCPtr);
      return ret;
    } 
  }

  public bool showWhiteReferenceBorders {
    set {
      CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates an owned native record, which the Dispose path above frees.
  /// </summary>
  public CS_WHITE_BALANCE_STRUCT() : this(CS_APIPINVOKE.new_CS_WHITE_BALANCE_STRUCT(), true) {
  }

}
