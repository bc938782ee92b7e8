/*
 * Reference correction modes: black level is 0 and shading is 1.
 */
namespace CS_API {

public enum CS_REFERENCE_MODE {
  BLACK_LEVEL_CORRECTION,
  SHADING_CORRECTION
}

}
