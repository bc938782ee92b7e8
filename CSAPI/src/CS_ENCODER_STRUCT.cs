/*
 * Wraps a native encoder configuration structure of seven scalar fields. Each property getter and
 * setter calls its own CS_APIPINVOKE entry, so reads and writes act directly on native memory and
 * nothing is cached. The public constructor allocates a struct that this wrapper owns, and Dispose
 * or the finalizer deletes it at most once.
 */
using System;
using System.Runtime.InteropServices;

public class CS_ENCODER_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, Dispose only detaches the handle and leaves the native struct to its
  /// owner.
  /// </summary>
  internal CS_ENCODER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Used when passing this struct to native functions; a null wrapper becomes a zero pointer
  /// instead of an exception.
  /// </summary>
  internal static HandleRef getCPtr(CS_ENCODER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_ENCODER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps two Dispose calls on different threads from both reaching the delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_ENCODER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Suppressing finalization after cleanup means the finalizer will not run Dispose again for
      // this object.
      GC.SuppressFinalize(this);
    }
  }

  public bool enable_ecoder {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_enable_ecoder_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_enable_ecoder_get(swigCPtr);
      return ret;
    } 
  }

  public double um_per_increment {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_um_per_increment_set(swigCPtr, value);
    } 
    get {
      double ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_um_per_increment_get(swigCPtr);
      return ret;
    } 
  }

  public double vertical_resolution_dpi {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_vertical_resolution_dpi_set(swigCPtr, value);
    } 
    get {
      double ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_vertical_resolution_dpi_get(swigCPtr);
      return ret;
    } 
  }

  public ushort synchronisation_mode {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_synchronisation_mode_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_synchronisation_mode_get(swigCPtr);
      return ret;
    } 
  }

  public ushort encoder_channels {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_encoder_channels_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_encoder_channels_get(swigCPtr);
      return ret;
    } 
  }

  public ushort line_trigger_reduction {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_line_trigger_reduction_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_line_trigger_reduction_get(swigCPtr);
      return ret;
    } 
  }

  public ushort averaging {
    set {
      CS_APIPINVOKE.CS_ENCODER_STRUCT_averaging_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_ENCODER_STRUCT_averaging_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Passes true, so this instance owns the new native struct.
  /// </summary>
  public CS_ENCODER_STRUCT() : this(CS_APIPINVOKE.new_CS_ENCODER_STRUCT(), true) {
  }

}
