namespace CS_API {

/// <summary>
/// GREY, COLOR and GREY_AND_COLOR reuse values 0 to 2; values 4 and 5 name nothing.
/// </summary>
public enum CS_VIDEO_OUTPUT_MODE {
  _3x8_BIT_COLOR_PARALLEL,
  _2x8_BIT_GREY_FIRST_CL_PORT,
  _2x10_BIT_GREY_FIRST_CL_PORT,
  _2x12_BIT_GREY_FIRST_CL_PORT,
  _2x8_BIT_GREY_CL_DUAL_BASE = 6,
  _2x10_BIT_GREY_CL_DUAL_BASE,
  _2x12_BIT_GREY_CL_DUAL_BASE,
  GREY = 0,
  COLOR,
  GREY_AND_COLOR
}

}
