/*
 * Encoder channel setups numbered 0 to 2, starting from the explicit zero.
 */
namespace CS_API {

public enum CS_ENCODER_CHANNELS {
  ONE_CHANNEL_FULL_STEP = 0,
  ONE_CHANNEL_2EDGES_PER_STEP,
  TWO_CHANNEL_4EDGES_PER_STEP
}

}
