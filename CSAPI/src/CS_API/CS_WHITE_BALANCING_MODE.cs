namespace CS_API {

/// <summary>
/// White balancing modes as single bits 1, 2 and 4; zero names no member.
/// </summary>
public enum CS_WHITE_BALANCING_MODE {
  GAIN_CONTROL_USING_AREA_RANGE = 1,
  USE_MAXIMUM_VIDEO_LEVEL = 2,
  ODD_EVEN_CORRECTION_BY_LINE_AVG = 4
}

}
