/*
 * Wraps a native connection structure holding port, baud rate, reset flag, description and network
 * address settings. The public constructor allocates and owns the struct, and the internal
 * constructor wraps an existing pointer, owned or not. Properties go through CS_APIPINVOKE on each
 * access, so values always reflect the native fields. Dispose releases owned memory once.
 */
using System;
using System.Runtime.InteropServices;

public class CS_CONNECTION_STRUCT : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper alive for the duration of each native call that receives the
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CS_CONNECTION_STRUCT(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CS_CONNECTION_STRUCT obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CS_CONNECTION_STRUCT() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          CS_APIPINVOKE.delete_CS_CONNECTION_STRUCT(swigCPtr);
        }
        // The handle is zeroed even for memory this wrapper does not own, so later Dispose calls
        // do nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public short portNumber {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_portNumber_set(swigCPtr, value);
    } 
    get {
      short ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_portNumber_get(swigCPtr);
      return ret;
    } 
  }

  public int baudRate {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_baudRate_set(swigCPtr, value);
    } 
    get {
      int ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_baudRate_get(swigCPtr);
      return ret;
    } 
  }

  public bool doReset {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_doReset_set(swigCPtr, value);
    } 
    get {
      bool ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_doReset_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// The string is marshalled on every get and set, and no managed copy is cached.
  /// </summary>
  public string connectionDescription {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_connectionDescription_set(swigCPtr, value);
    } 
    get {
      string ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_connectionDescription_get(swigCPtr);
      return ret;
    } 
  }

  public string ethAddress {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_ethAddress_set(swigCPtr, value);
    } 
    get {
      string ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_ethAddress_get(swigCPtr);
      return ret;
    } 
  }

  public int ethPort {
    set {
      CS_APIPINVOKE.CS_CONNECTION_STRUCT_ethPort_set(swigCPtr, value);
    } 
    get {
      int ret = CS_APIPINVOKE.CS_CONNECTION_STRUCT_ethPort_get(swigCPtr);
      return ret;
    } 
  }

  public CS_CONNECTION_STRUCT() : this(CS_APIPINVOKE.new_CS_CONNECTION_STRUCT(), true) {
  }

  /// <summary>
  /// Read once from native code when the type is first initialized, then fixed for the rest of the
  /// process.
  /// </summary>
  public readonly static int MAX_CONNECTION_CHARS = CS_APIPINVOKE.CS_CONNECTION_STRUCT_MAX_CONNECTION_CHARS_get();
}
