/*
 * LED flash switch: disabled is 0 and enabled is 1.
 */
namespace CS_API {

public enum CS_LED_FLASH {
  FLASH_DISABLED,
  FLASH_ENABLED
}

}
