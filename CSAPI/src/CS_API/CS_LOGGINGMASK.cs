/*
 * Logging categories as separate bits that combine by bitwise or; LOG_ALWAYS is zero.
 */
namespace CS_API {

public enum CS_LOGGINGMASK {
  LOG_ALWAYS = 0x000,
  LOG_APPCALLS = 0x001,
  LOG_PROCDATA_MIN = 0x002,
  LOG_PROCDATA_DET = 0x004,
  LOG_PROCDATA_SPEC = 0x008,
  LOG_INTERFACEDATA = 0x100
}

}
