/*
 * CameraLink modes numbered 0 to 6; each WAVE name aliases the earlier member at the same
 * position, so only CL_FULL80_1X8_8T_10BIT_RAW_WAVE adds a new value, 7.
 */
namespace CS_API {

public enum CS_CAMLINK_MODE {
  CL_BASE_MODE,
  CL_MEDIUM_MODE,
  CL_MEDIUM_MODE_1X2,
  CL_FULL64_1X8_RAW,
  CL_FULL80_1X8,
  CL_FULL80_1X10,
  CL_BASE_1X3,
  CL_BASE_MODE_WAVE = CL_BASE_MODE,
  CL_MEDIUM_1X4_MONO_WAVE = CL_MEDIUM_MODE,
  CL_MEDIUM_1X4_4T_12BIT_MONO_WAVE = CL_MEDIUM_MODE_1X2,
  CL_MEDIUM_1X2_2T_8BIT_RGB_WAVE = CL_FULL64_1X8_RAW,
  CL_MEDIUM_1X4_1T_12BIT_RGB_WAVE = CL_FULL80_1X8,
  CL_FULL64_1X8_8T_8BIT_RAW_WAVE = CL_FULL80_1X10,
  CL_FULL80_1X10_10T_8BIT_RAW_WAVE = CL_BASE_1X3,
  CL_FULL80_1X8_8T_10BIT_RAW_WAVE
}

}
