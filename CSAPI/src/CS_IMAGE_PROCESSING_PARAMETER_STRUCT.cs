/*
 * Wraps one native image processing parameter struct so that C# code can read and write its
 * fields. Each property forwards to a CS_APIPINVOKE get or set call using the held handle, so the
 * values live in native memory and not in this object. The public constructor creates a struct
 * that this wrapper owns and frees in Dispose, while the internal constructor can wrap memory
 * without taking ownership.
 */
using System;
using System.Runtime.InteropServices;

public class CS_IMAGE_PROCESSING_PARAMETER_STRUCT : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper from being collected while a native call that uses the pointer is
  /// running. It is reset to a zero handle once Dispose has run.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this object is responsible for deleting the native struct. Dispose clears it
  /// before deleting, so the delete runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal CS_IMAGE_PROCESSING_PARAMETER_STRUCT(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null hands a null pointer to the native call.
  /// </summary>
  internal static HandleRef getCPtr(CS_IMAGE_PROCESSING_PARAMETER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer reuses Dispose, so an owned struct that was never disposed is still deleted at
  /// finalization.
  /// </summary>
  ~CS_IMAGE_PROCESSING_PARAMETER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    // lock(this) stops two Dispose calls from overlapping. A second call finds a zero handle and
    // only suppresses finalization.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_IMAGE_PROCESSING_PARAMETER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Getters and setters reach native memory on every access; no field value is cached on the C#
  /// side.
  /// </summary>
  public bool mirror_image_horizontally {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_get(swigCPtr);
      return ret;
    } 
  }

  public bool use_color_conversion_matrix {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_get(swigCPtr);
      return ret;
    } 
  }

  public bool use_linearisation_table {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_get(swigCPtr);
      return ret;
    } 
  }

  public bool use_keystone_correction {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_get(swigCPtr);
      return ret;
    } 
  }

  public double keystone_pixel_shift {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_set(swigCPtr, value);
    } 
    get {
      double ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_get(swigCPtr);
      return ret;
    } 
  }

  public ushort keystone_correction_width {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_get(swigCPtr);
      return ret;
    } 
  }

  public ushort select_color_conversion_matrix {
    set {
      CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native struct and passes true, so this wrapper owns it and Dispose deletes it.
  /// </summary>
  public CS_IMAGE_PROCESSING_PARAMETER_STRUCT() : this(CS_APIPINVOKE.new_CS_IMAGE_PROCESSING_PARAMETER_STRUCT(), true) {
  }
}
