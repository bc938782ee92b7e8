/*
 * Pixel channel orders: BGR is 0 and RGB is 1.
 */
namespace CS_API {

public enum CS_PIXEL_FORMAT {
  BGR,
  RGB
}

}
