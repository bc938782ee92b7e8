/*
 * Coarse gain steps numbered 0 for MINUS_3DB through 3 for _6_DB.
 */
namespace CS_API {

public enum CS_COARSE_GAIN {
  MINUS_3DB,
  _0_DB,
  _3_DB,
  _6_DB
}

}
