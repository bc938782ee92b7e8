/*
 * Wraps a native LED flash-control struct. Scalar settings are exposed as properties. Per-pattern,
 * per-output values live in a two-dimensional table reached through a set/get method pair. Every
 * access goes to native memory through the held pointer. Ownership and Dispose follow the same
 * rules as the sibling wrappers: owned memory is freed once, and the handle is then zeroed.
 */
using System;
using System.Runtime.InteropServices;

public class CS_LED_FLASH_CONTROL_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_LED_FLASH_CONTROL_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_LED_FLASH_CONTROL_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_LED_FLASH_CONTROL_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_LED_FLASH_CONTROL_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort enableFlashControl { 
    set {
      CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_get(swigCPtr);
      return ret;
    } 
  }

  public ushort numberOfLinePatterns { 
    set {
      CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_get(swigCPtr);
      return ret;
    } 
  }

  public double flashSequenceTime { 
    set {
      CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_set(swigCPtr, value);
    } 
    get {
      double ret = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_get(swigCPtr);
      return ret;
    } 
  }

  public ushort ledDriverSync { 
    set {
      CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native struct owned by this wrapper. It is freed by Dispose or, failing
  /// that, by the finalizer.
  /// </summary>
  public CS_LED_FLASH_CONTROL_STRUCT() : this(CS_APIPINVOKE.new_CS_LED_FLASH_CONTROL_STRUCT(), true) {
  }

  /// <summary>
  /// Writes one value into the table cell addressed by pattern and output. Both indices are passed
  /// through unchanged, with no range check on the managed side.
  /// </summary>
  public void set_flashDefinitions(int pattern, int output, double dTmp) {
    CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_set_flashDefinitions(swigCPtr, pattern, output, dTmp);
  }

  /// <summary>
  /// Reads back the table cell at the same pattern and output pair used by set_flashDefinitions.
  /// </summary>
  public double get_flashDefinitions(int pattern, int output) {
    double ret = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_get_flashDefinitions(swigCPtr, pattern, output);
    return ret;
  }

  /// <summary>
  /// These limits are read from native code once, when the class is first initialized, and are not
  /// refreshed afterwards.
  /// </summary>
  public readonly static int MAX_LED_FLASH_PATTERNS = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_MAX_LED_FLASH_PATTERNS_get();
  public readonly static int MAX_OUTPUTS = CS_APIPINVOKE.CS_LED_FLASH_CONTROL_STRUCT_MAX_OUTPUTS_get();
}
