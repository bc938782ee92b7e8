/*
 * Defines two opaque pointer wrappers that only carry a native address. Neither has Dispose, so
 * neither ever frees the memory it points to.
 */
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_double {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is ignored, and the pointer is stored as given, zero included.
  /// </summary>
  internal SWIGTYPE_p_double(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Leaves a zero handle for derived classes that set no pointer.
  /// </summary>
  protected SWIGTYPE_p_double() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_double obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_a_CYDETOR__CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_a_CYDETOR__CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_a_CYDETOR__CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_a_CYDETOR__CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
