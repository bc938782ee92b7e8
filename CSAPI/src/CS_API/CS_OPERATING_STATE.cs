/*
 * Device operating states: error is 0, ready is 1 and warming up is 2.
 */
namespace CS_API {

public enum CS_OPERATING_STATE {
  DEVICE_IN_ERROR_STATE,
  DEVICE_IS_READY,
  DEVICE_IS_WARMING_UP
}

}
