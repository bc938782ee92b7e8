/*
 * Wraps a native I/O configuration structure of eight unsigned 16-bit fields. Each property
 * forwards to a matching CS_APIPINVOKE getter or setter with the stored handle, so the managed
 * object holds no field values of its own. Ownership decides cleanup. A struct made by the public
 * constructor is deleted by Dispose or the finalizer, while a wrapped, unowned pointer is only
 * detached.
 */
using System;
using System.Runtime.InteropServices;

public class CS_IO_CONFIG_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// The wrapped pointer is not checked here; a zero pointer yields an instance whose Dispose does
  /// nothing.
  /// </summary>
  internal CS_IO_CONFIG_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_IO_CONFIG_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_IO_CONFIG_STRUCT() {
    Dispose();
  }

  /// <summary>
  /// Example: an owned instance disposed twice deletes the native struct on the first call, then
  /// finds a zero handle and skips the second.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_IO_CONFIG_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Setting a property writes the native field at once; there is no batching, so each assignment
  /// is a separate native call.
  /// </summary>
  public ushort encoder_config {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_config_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_config_get(swigCPtr);
      return ret;
    } 
  }

  public ushort encoder_incr0 {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_incr0_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_incr0_get(swigCPtr);
      return ret;
    } 
  }

  public ushort encoder_incr1 {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_incr1_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_encoder_incr1_get(swigCPtr);
      return ret;
    } 
  }

  public ushort select_scan_dir {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_select_scan_dir_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_select_scan_dir_get(swigCPtr);
      return ret;
    } 
  }

  public ushort light_barrier {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_light_barrier_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_light_barrier_get(swigCPtr);
      return ret;
    } 
  }

  public ushort select_master {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_select_master_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_select_master_get(swigCPtr);
      return ret;
    } 
  }

  public ushort master_slave_interface {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_master_slave_interface_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_master_slave_interface_get(swigCPtr);
      return ret;
    } 
  }

  public ushort general_functions {
    set {
      CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_general_functions_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IO_CONFIG_STRUCT_general_functions_get(swigCPtr);
      return ret;
    } 
  }

  public CS_IO_CONFIG_STRUCT() : this(CS_APIPINVOKE.new_CS_IO_CONFIG_STRUCT(), true) {
  }

}
