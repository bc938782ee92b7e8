/*
 * Encoder sync modes with explicit values 1 and 5; zero names no member.
 */
namespace CS_API {

public enum CS_ENCODER_SYNC_MODE {
  STANDARD_ENCODER = 1,
  LINE_TRIGGER = 5
}

}
