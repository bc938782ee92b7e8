/*
 * XLC channels A to D, valued 0 to 3.
 */
namespace CS_API {

public enum CS_XLC4_CHANNELS {
  XLC_CHANNEL_A = 0,
  XLC_CHANNEL_B,
  XLC_CHANNEL_C,
  XLC_CHANNEL_D
}

}
