/*
 * Camera types numbered 0 to 2 in declaration order.
 */
namespace CS_API {

public enum CS_CAMERA_TYPE {
  ALLPIXA,
  ALLPIXA_PRO,
  ALLPIXA_WAVE
}

}
