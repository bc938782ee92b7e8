/*
 * Gives managed code read/write access to a native trigger-settings struct, one property per
 * field. There is no managed copy of the data, so every get and set is a native call on the held
 * pointer. A wrapper built with the public constructor owns the native struct. A wrapper built
 * from an existing pointer owns it only if told so. Dispose releases owned memory exactly once and
 * leaves the handle zeroed.
 */
using System;
using System.Runtime.InteropServices;

public class CS_TRIGGER_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used when native code hands back a pointer. cMemoryOwn decides whether this wrapper's Dispose
  /// will delete that memory.
  /// </summary>
  internal CS_TRIGGER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero pointer, so native calls receive a null struct rather than the
  /// wrapper throwing.
  /// </summary>
  internal static HandleRef getCPtr(CS_TRIGGER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_TRIGGER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes the ownership check, the flag reset and the delete one step, so two
    // concurrent Dispose calls cannot both free the struct.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_TRIGGER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each property round-trips to the native field. A get right after a set returns whatever the
  /// native struct now holds.
  /// </summary>
  public short trigger_mode { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_trigger_mode_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_trigger_mode_get(swigCPtr);
      return ret;
    } 
  }

  public ushort scan_lines_after_stop { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_scan_lines_after_stop_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_scan_lines_after_stop_get(swigCPtr);
      return ret;
    } 
  }

  public bool stop_after_max_no_of_scan_lines { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_get(swigCPtr);
      return ret;
    } 
  }

  public ushort max_no_of_scan_lines { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_max_no_of_scan_lines_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_max_no_of_scan_lines_get(swigCPtr);
      return ret;
    } 
  }

  public ushort no_of_suppressed_lines { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_no_of_suppressed_lines_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_no_of_suppressed_lines_get(swigCPtr);
      return ret;
    } 
  }

  public short trigger_input { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_trigger_input_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_trigger_input_get(swigCPtr);
      return ret;
    } 
  }

  public short start_condition { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_start_condition_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_start_condition_get(swigCPtr);
      return ret;
    } 
  }

  public short stop_condition { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_stop_condition_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_stop_condition_get(swigCPtr);
      return ret;
    } 
  }

  public short master_slave_operation { 
    set {
      CS_APIPINVOKE.CS_TRIGGER_STRUCT_master_slave_operation_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_TRIGGER_STRUCT_master_slave_operation_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native struct owned by this wrapper, so Dispose will free it.
  /// </summary>
  public CS_TRIGGER_STRUCT() : this(CS_APIPINVOKE.new_CS_TRIGGER_STRUCT(), true) {
  }

}
