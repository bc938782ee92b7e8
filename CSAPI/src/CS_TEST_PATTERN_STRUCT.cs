/*
 * Wraps a native test pattern structure of two unsigned 16-bit fields, read and written through
 * CS_APIPINVOKE on each property access. The public constructor allocates and owns the struct, and
 * Dispose or the finalizer deletes it once. Wrappers made over an unowned pointer only detach on
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;

public class CS_TEST_PATTERN_STRUCT : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_TEST_PATTERN_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_TEST_PATTERN_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_TEST_PATTERN_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_TEST_PATTERN_STRUCT(swigCPtr);
        }
        // After this, property accesses pass a zero pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ushort nTestPattern {
    set {
      CS_APIPINVOKE.CS_TEST_PATTERN_STRUCT_nTestPattern_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_TEST_PATTERN_STRUCT_nTestPattern_get(swigCPtr);
      return ret;
    } 
  }

  public ushort nTestPatternLevel {
    set {
      CS_APIPINVOKE.CS_TEST_PATTERN_STRUCT_nTestPatternLevel_set(swigCPtr, value);
    } 
    get {
      ushort ret = CS_APIPINVOKE.CS_TEST_PATTERN_STRUCT_nTestPatternLevel_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Ownership set to true ties the native struct's lifetime to this wrapper.
  /// </summary>
  public CS_TEST_PATTERN_STRUCT() : this(CS_APIPINVOKE.new_CS_TEST_PATTERN_STRUCT(), true) {
  }

}
