/*
 * Two reference calculation modes: automatic detection is 0 and manual setting is 1.
 */
namespace CS_API {

public enum CS_CALC_REFERENCE_MODE {
  AUTOMATIC_DETECTION,
  MANUAL_SETTING
}

}
