/*
 * Scan directions: forward is 0 and backward is 1.
 */
namespace CS_API {

public enum CS_SCAN_DIRECTION {
  SCAN_FORWARD,
  SCAN_BACKWARD
}

}
