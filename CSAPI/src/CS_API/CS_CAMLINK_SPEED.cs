/*
 * CameraLink speed choices; CL_STANDARD is 0, which is also the enum's default value.
 */
namespace CS_API {

public enum CS_CAMLINK_SPEED {
  CL_STANDARD,
  CL_HIGH_SPEED,
  CL_REDUCED_SPEED
}

}
