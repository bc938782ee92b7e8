/// <summary>
/// Holds an opaque native pointer of this type without owning it: there is no Dispose, so the
/// memory is never freed here. futureUse is ignored, and both the protected constructor and a null
/// object give a zero handle.
/// </summary>
public class SWIGTYPE_p_a_CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double {
  private System.Runtime.InteropServices.HandleRef swigCPtr;

  internal SWIGTYPE_p_a_CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_a_CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double() {
    swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(SWIGTYPE_p_a_CS_LED_FLASH_CONTROL_STRUCT__MAX_OUTPUTS__double obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}
