/*
 * Wraps a native structure behind a handle: each property getter and setter calls into
 * CS_APIPINVOKE to read or write one field, so the wrapper keeps no field values of its own. An
 * ownership flag set at construction decides whether Dispose, or the finalizer through it, deletes
 * the native memory or only drops the handle.
 */
namespace CS_API {
using System;
using System.Runtime.InteropServices;

public class t_BMPType : IDisposable {
  /// <summary>
  /// Native address paired with this wrapper; HandleRef keeps the wrapper reachable while a native
  /// call uses it, and Dispose resets the address to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native structure; the public constructor sets it,
  /// while internal callers choose it.
  /// </summary>
  protected bool swigCMemOwn;

  internal t_BMPType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can pass a missing object to native code as a null
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(t_BMPType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose if the caller never did; Dispose then suppresses any further finalization.
  /// </summary>
  ~t_BMPType() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps two Dispose calls from both deleting; the flag is cleared before deletion and
    // the handle zeroed after, so a second call finds a zero handle and does nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_t_BMPType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each property passes the current handle straight to a native accessor; after Dispose that
  /// handle is zero.
  /// </summary>
  public ushort bfType {
    set {
      CS_APIPINVOKE.t_BMPType_bfType_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.t_BMPType_bfType_get(swigCPtr);
      return ret;
    } 
  }

  public uint bfSize {
    set {
      CS_APIPINVOKE.t_BMPType_bfSize_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_bfSize_get(swigCPtr);
      return ret;
    } 
  }

  public ushort bfReserved1 {
    set {
      CS_APIPINVOKE.t_BMPType_bfReserved1_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.t_BMPType_bfReserved1_get(swigCPtr);
      return ret;
    } 
  }

  public ushort bfReserved2 {
    set {
      CS_APIPINVOKE.t_BMPType_bfReserved2_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.t_BMPType_bfReserved2_get(swigCPtr);
      return ret;
    } 
  }

  public uint PixOffs {
    set {
      CS_APIPINVOKE.t_BMPType_PixOffs_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_PixOffs_get(swigCPtr);
      return ret;
    } 
  }

  public uint biSize {
    set {
      CS_APIPINVOKE.t_BMPType_biSize_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biSize_get(swigCPtr);
      return ret;
    } 
  }

  public uint biWidth {
    set {
      CS_APIPINVOKE.t_BMPType_biWidth_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biWidth_get(swigCPtr);
      return ret;
    } 
  }

  public uint biHeight {
    set {
      CS_APIPINVOKE.t_BMPType_biHeight_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biHeight_get(swigCPtr);
      return ret;
    } 
  }

  public ushort biPlanes {
    set {
      CS_APIPINVOKE.t_BMPType_biPlanes_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.t_BMPType_biPlanes_get(swigCPtr);
      return ret;
    } 
  }

  public ushort biBitCount {
    set {
      CS_APIPINVOKE.t_BMPType_biBitCount_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.t_BMPType_biBitCount_get(swigCPtr);
      return ret;
    } 
  }

  public uint biCompression {
    set {
      CS_APIPINVOKE.t_BMPType_biCompression_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biCompression_get(swigCPtr);
      return ret;
    } 
  }

  public uint biSizeImage {
    set {
      CS_APIPINVOKE.t_BMPType_biSizeImage_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biSizeImage_get(swigCPtr);
      return ret;
    } 
  }

  public uint biXPelsPerMeter {
    set {
      CS_APIPINVOKE.t_BMPType_biXPelsPerMeter_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biXPelsPerMeter_get(swigCPtr);
      return ret;
    } 
  }

  public uint biYPelsPerMeter {
    set {
      CS_APIPINVOKE.t_BMPType_biYPelsPerMeter_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biYPelsPerMeter_get(swigCPtr);
      return ret;
    } 
  }

  public uint biClrUsed {
    set {
      CS_APIPINVOKE.t_BMPType_biClrUsed_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biClrUsed_get(swigCPtr);
      return ret;
    } 
  }

  public uint biClrImportant {
    set {
      CS_APIPINVOKE.t_BMPType_biClrImportant_set(swigCPtr, value);
    } 
    get {
      uint ret = CS_APIPINVOKE.t_BMPType_biClrImportant_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native structure and takes ownership of it, so Dispose or the finalizer frees
  /// it.
  /// </summary>
  public t_BMPType() : this(CS_APIPINVOKE.new_t_BMPType(), true) {
  }

}

}
