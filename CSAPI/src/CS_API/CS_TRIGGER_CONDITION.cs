/*
 * Trigger edge conditions valued 0 to 2, with CONDITION_NOT_DEFINED as 2.
 */
namespace CS_API {

public enum CS_TRIGGER_CONDITION {
  RAISING_EDGE = 0,
  FALLING_EDGE,
  CONDITION_NOT_DEFINED
}

}
