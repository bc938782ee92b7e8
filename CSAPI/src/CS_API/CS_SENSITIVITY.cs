/*
 * Sensitivity choices: high dynamic is 0 and high sensitivity is 1.
 */
namespace CS_API {

public enum CS_SENSITIVITY {
  HIGH_DYNAMIC,
  HIGH_SENSITIVITY
}

}
