/*
 * Multi-tap balancing modes numbered 0 to 3 in declaration order.
 */
namespace CS_API {

public enum CS_MULTI_TAP_MODE {
  FRONT_TAP_IS_MASTER = 0,
  REAR_TAP_IS_MASTER,
  INDEPENDENT_WHITE_BALANCING,
  AUTOMATIC_MASTER_DETECTION
}

}
