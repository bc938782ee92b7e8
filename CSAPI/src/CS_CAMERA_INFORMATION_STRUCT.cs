/*
 * Wraps a native camera-information struct behind a handle, and each property read calls a native
 * getter, so nothing is cached. The public constructor allocates a struct that the wrapper owns;
 * the internal one wraps an existing pointer and owns it only when told to. Dispose, whether
 * called directly or from the finalizer, frees owned memory and then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps the native information of one detected camera: its ports (-1 = none), serial number,
/// product type and firmware version.
/// </summary>
public class CS_CAMERA_INFORMATION_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_CAMERA_INFORMATION_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper from being collected while a native call is using the pointer.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_CAMERA_INFORMATION_STRUCT obj) {
    // A null wrapper becomes a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_CAMERA_INFORMATION_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete so the native struct is freed at most once.
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_CAMERA_INFORMATION_STRUCT(swigCPtr);
        }
        // Zeroed even when not owned, so later calls no longer reach the native struct.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int serialPortNo {
    get {
      int ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_serialPortNo_get(swigCPtr);
      return ret;
    } 
  }

  public int camLinkPortNo {
    get {
      int ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_camLinkPortNo_get(swigCPtr);
      return ret;
    } 
  }

  public string cameraSerialNumber {
    get {
      string ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_cameraSerialNumber_get(swigCPtr);
      return ret;
    } 
  }

  public int productTypeId {
    get {
      int ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_productTypeId_get(swigCPtr);
      return ret;
    } 
  }

  public string productType {
    get {
      string ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_productType_get(swigCPtr);
      return ret;
    } 
  }

  public string fullInterfaceDescription {
    get {
      string ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_fullInterfaceDescription_get(swigCPtr);
      return ret;
    } 
  }

  public CS_CAMERA_INFORMATION_STRUCT() : this(CS_APIPINVOKE.new_CS_CAMERA_INFORMATION_STRUCT(), true) {
  }

  /// <summary>
  /// Part index of the firmware version, 0 to 2.
  /// </summary>
  public int get_firmwareVersion(int index) {
    int ret = CS_APIPINVOKE.CS_CAMERA_INFORMATION_STRUCT_get_firmwareVersion(swigCPtr, index);
    return ret;
  }
}
