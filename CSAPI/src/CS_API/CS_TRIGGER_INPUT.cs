namespace CS_API {

/// <summary>
/// Four trigger inputs, LIGHT_BARRIER_0 to LIGHT_BARRIER_3, valued 0 to 3.
/// </summary>
public enum CS_TRIGGER_INPUT {
  LIGHT_BARRIER_0 = 0,
  LIGHT_BARRIER_1,
  LIGHT_BARRIER_2,
  LIGHT_BARRIER_3
}

}
