/*
 * Reference version codes with the explicit values 0 and 10.
 */
namespace CS_API {

public enum CS_REFERENCE_VERSION {
  CS_GENERAL_CAM_REF_VERSION = 0,
  CS_ALLPIXA_WAVE_VERSION = 10
}

}
