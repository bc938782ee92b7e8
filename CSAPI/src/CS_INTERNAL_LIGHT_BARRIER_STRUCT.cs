/*
 * Exposes the fields of a native light-barrier struct as properties that read and write the native
 * memory directly. It shares the ownership pattern of the other struct wrappers. The public
 * constructor allocates and owns the native struct. The internal constructor wraps a pointer it
 * may or may not own. Dispose frees only owned memory and leaves the handle zeroed. The finalizer
 * falls back to the same Dispose.
 */
using System;
using System.Runtime.InteropServices;

public class CS_INTERNAL_LIGHT_BARRIER_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer. When cMemoryOwn is false, Dispose only drops the handle and
  /// leaves freeing the memory to its real owner.
  /// </summary>
  internal CS_INTERNAL_LIGHT_BARRIER_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets callers pass a null wrapper to native code as a zero pointer instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(CS_INTERNAL_LIGHT_BARRIER_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_INTERNAL_LIGHT_BARRIER_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The zero-handle test turns a second Dispose into a no-op. Clearing the ownership flag
      // before the delete also keeps the memory from being freed twice.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_INTERNAL_LIGHT_BARRIER_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Once the native side is released, the finalizer has nothing left to do, so it is skipped.
      GC.SuppressFinalize(this);
    }
  }

  public short roi_start { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_get(swigCPtr);
      return ret;
    } 
  }

  public short roi_length { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_get(swigCPtr);
      return ret;
    } 
  }

  public short color_selection_for_edge_detection { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_get(swigCPtr);
      return ret;
    } 
  }

  public short mark_roi_in_image { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_get(swigCPtr);
      return ret;
    } 
  }

  public short rising_edge_level { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_get(swigCPtr);
      return ret;
    } 
  }

  public short falling_edge_level { 
    set {
      CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_get(swigCPtr);
      return ret;
    } 
  }

  public CS_INTERNAL_LIGHT_BARRIER_STRUCT() : this(CS_APIPINVOKE.new_CS_INTERNAL_LIGHT_BARRIER_STRUCT(), true) {
  }

}
