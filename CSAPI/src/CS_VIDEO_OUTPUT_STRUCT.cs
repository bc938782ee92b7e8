/*
 * Wraps a native video output record made up of a mode, three float channel weights, a red/blue
 * swap flag and two further short settings. Each property passes straight through to a
 * CS_APIPINVOKE accessor with no range checking on the managed side, so values such as negative
 * weights reach native code unchanged. The public constructor allocates and owns the record, and
 * Dispose or the finalizer frees it once.
 */
using System;
using System.Runtime.InteropServices;

public class CS_VIDEO_OUTPUT_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal CS_VIDEO_OUTPUT_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_VIDEO_OUTPUT_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_VIDEO_OUTPUT_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Disposed objects keep a zero handle, so this block runs at most once per wrapper.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_VIDEO_OUTPUT_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public short video_output_mode {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_video_output_mode_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_video_output_mode_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Each weight is stored on its own, and nothing here makes the three weights sum to any
  /// particular value.
  /// </summary>
  public float color_weight_red {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_red_set(swigCPtr, value);
    } 
    get {
      float ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_red_get(swigCPtr);
      return ret;
    } 
  }

  public float color_weight_green {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_green_set(swigCPtr, value);
    } 
    get {
      float ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_green_get(swigCPtr);
      return ret;
    } 
  }

  public float color_weight_blue {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_set(swigCPtr, value);
    } 
    get {
      float ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_get(swigCPtr);
      return ret;
    } 
  }

  public bool swap_color_channels_red_blue {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Signed short, so negative values are accepted and passed on unchanged.
  /// </summary>
  public short insert_mode {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_insert_mode_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_insert_mode_get(swigCPtr);
      return ret;
    } 
  }

  public short position_eachline_data {
    set {
      CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record that this wrapper owns and later deletes.
  /// </summary>
  public CS_VIDEO_OUTPUT_STRUCT() : this(CS_APIPINVOKE.new_CS_VIDEO_OUTPUT_STRUCT(), true) {
  }

}
