using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Wraps the native camera interface opened by CS_API.InitCsCameraIf: the available Camera Link and
/// RS232 ports and the cameras detected on them.
/// </summary>
public class CLanvovioCameraIf {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CLanvovioCameraIf(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CLanvovioCameraIf obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Camera Link ports come first in the interface list, then the RS232 ports.
  /// </summary>
  public short number_of_available_interfaces {
    get {
      short ret = CS_APIPINVOKE.CLanvovioCameraIf_number_of_available_interfaces_get(swigCPtr);
      return ret;
    } 
  }

  public short no_of_cameraLink_ports {
    get {
      short ret = CS_APIPINVOKE.CLanvovioCameraIf_no_of_cameraLink_ports_get(swigCPtr);
      return ret;
    } 
  }

  public short no_of_rs232_ports {
    get {
      short ret = CS_APIPINVOKE.CLanvovioCameraIf_no_of_rs232_ports_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Copies the description of interface index into description, up to its capacity.
  /// </summary>
  public short get_interface_description(short index, StringBuilder description) {
    short ret = CS_APIPINVOKE.CLanvovioCameraIf_get_interface_description(swigCPtr, index, description);
    return ret;
  }

  /// <summary>
  /// Searches the selected port kinds for cameras and returns how many were found.
  /// </summary>
  public short autodetect_cameras(bool useCameraLink, bool useRs232) {
    short ret = CS_APIPINVOKE.CLanvovioCameraIf_autodetect_cameras(swigCPtr, useCameraLink, useRs232);
    return ret;
  }

  /// <summary>
  /// Fills info with the data of detected camera number index.
  /// </summary>
  public short get_camera_information(uint index, CS_CAMERA_INFORMATION_STRUCT info) {
    short ret = CS_APIPINVOKE.CLanvovioCameraIf_get_camera_information(swigCPtr, index, CS_CAMERA_INFORMATION_STRUCT.getCPtr(info));
    return ret;
  }
}
