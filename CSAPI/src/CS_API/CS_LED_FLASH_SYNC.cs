/*
 * LED driver sync choices: no sync is 0 and LED_885KHZ_SYNC is 1.
 */
namespace CS_API {

public enum CS_LED_FLASH_SYNC {
  NO_LED_DRIVER_SYNC,
  LED_885KHZ_SYNC
}

}
