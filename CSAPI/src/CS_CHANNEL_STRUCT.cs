/*
 * Wraps a native record holding a count and a block of unsigned 16-bit values addressed by index.
 * The block is reached either as an opaque pointer through value, or one element at a time through
 * set_value and get_value; each of these forwards to CS_APIPINVOKE. Owned records are deleted once
 * in Dispose, and then the handle is zeroed.
 */
using System;
using System.Runtime.InteropServices;

public class CS_CHANNEL_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  internal CS_CHANNEL_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_CHANNEL_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_CHANNEL_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_CHANNEL_STRUCT(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort no_of_valid_entries {
    set {
      CS_APIPINVOKE.CS_CHANNEL_STRUCT_no_of_valid_entries_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_CHANNEL_STRUCT_no_of_valid_entries_get(swigCPtr);
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_short value {
    set {
      // Writes the pointer held by the given wrapper into the record. A null wrapper becomes a
      // zero pointer.
      CS_APIPINVOKE.CS_CHANNEL_STRUCT_value_set(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    } 
    get {
      // The returned pointer gets a wrapper with no ownership and no Dispose. It stays valid only
      // as long as the native memory it points at, and a zero pointer becomes null.
      IntPtr cPtr = CS_APIPINVOKE.CS_CHANNEL_STRUCT_value_get(swigCPtr);
      SWIGTYPE_p_unsigned_short ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_short(cPtr, false);
      return ret;
    } 
  }

  public CS_CHANNEL_STRUCT() : this(CS_APIPINVOKE.new_CS_CHANNEL_STRUCT(), true) {
  }

  /// <summary>
  /// No range check on index happens here, and no_of_valid_entries is not consulted. The index and
  /// the value go straight to the native call.
  /// </summary>
  public void set_value(int index, ushort Tmp) {
    CS_APIPINVOKE.CS_CHANNEL_STRUCT_set_value(swigCPtr, index, Tmp);
  }

  /// <summary>
  /// Reads through the same native path as set_value, with the index passed through unchecked.
  /// </summary>
  public ushort get_value(int index) {
    ushort ret = CS_APIPINVOKE.CS_CHANNEL_STRUCT_get_value(swigCPtr, index);
    return ret;
  }

}
