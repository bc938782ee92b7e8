/*
 * Test patterns numbered from 0 for off through 5.
 */
namespace CS_API {

public enum CS_TEST_PATTERN {
  TEST_PATTERN_OFF,
  GREY_RAMP_IN_CCD_DIR,
  GREY_RAMP_IN_TRANSPORT_DIR,
  INPUT_RAMP_ON_GREEN_CHANNEL,
  SEQUENCE_OF_PATTERNS,
  CHANGE_VIDEO_LEVEL_AT_EVERY_PIXEL
}

}
