/*
 * Lists averaging choices, numbered 0 for none up to 5 for 32 samples.
 */
namespace CS_API {

public enum CS_AVERAGING {
  NO_AVERAGING,
  USE_2_SAMPLES_FOR_AVERAGING,
  USE_4_SAMPLES_FOR_AVERAGING,
  USE_8_SAMPLES_FOR_AVERAGING,
  USE_16_SAMPLES_FOR_AVERAGING,
  USE_32_SAMPLES_FOR_AVERAGING
}

}
